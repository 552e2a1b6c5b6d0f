/*
 * Wraps one text reader and one text writer over files in the same directory as the running
 * assembly. Each inicializar method resolves that directory, joins it with the given file name and
 * opens the stream. The read, write and close methods then act on that stream, so the matching
 * inicializar call must come first.
 */
using System;
using IO = System.IO;

namespace SICRET_PDA
{
    /// <summary>
    /// Clase que permite la escritura y lectura del sistema de ficheros de windowsCE
    /// </summary>
    public class AccesoFicheros
    {
        private string nombre_fichero_lectura;
        private string nombre_fichero_escritura;
        private string path;
        private IO.StreamReader stream_lectura;
        private IO.StreamWriter stream_escritura;

        public AccesoFicheros()
        {
            nombre_fichero_lectura = "";
            nombre_fichero_escritura = "";
            path = "";

            stream_lectura = null;
            stream_escritura = null;
        }

        public void inicializarLectura(string nombre_fichero)
        {
            this.nombre_fichero_lectura = nombre_fichero;
            // The code base is a URI, so it is turned into a local path before the directory part
            // is taken; the directory is recomputed on every call.
            this.path = IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            this.nombre_fichero_lectura = path + "\\" + this.nombre_fichero_lectura;
            this.stream_lectura = new IO.StreamReader(nombre_fichero_lectura);
        }

        public void inicializarEscritura(string nombre_fichero)
        {
            this.nombre_fichero_escritura = nombre_fichero;
            this.path = IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            this.nombre_fichero_escritura = path + "\\" + this.nombre_fichero_escritura;
            // A StreamWriter opened on a path creates the file, or overwrites it if it already
            // exists.
            this.stream_escritura = new IO.StreamWriter(nombre_fichero_escritura);
        }

        public string leerLinea()
        {
            string linea;
            // Returns null once the end of the file is reached.
            linea = this.stream_lectura.ReadLine();
            return linea;
        }

        public void escribirLinea(string linea)
        {
            this.stream_escritura.WriteLine(linea);
        }

        public void cerrarLectura()
        {
            this.stream_lectura.Close();
        }

        public void cerrarEscritura()
        {
            this.stream_escritura.Close();
        }


    }
}
