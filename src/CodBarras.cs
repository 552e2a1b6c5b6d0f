using System;
using System.Windows.Forms; 
using Symbol;
using Symbol.Barcode;
using Symbol.ResourceCoordination;

namespace SICRET_PDA
{
    /// <summary>
    /// Classe que apóia a utilização do leitor de código de barras.
    /// </summary>
    public class CodBarras
    {
        #region Atributos        
        /// <summary>
        /// Cx de texto onde sairá a informação lida.
        /// </summary>
        private TextBox salida;
        /// <summary>
        /// Indica se está activo para leitura o leitor de código de barras.
        /// </summary>
        public bool listo;
        /// <summary>
        /// Lector.
        /// </summary>
        private Reader lector = null;
        /// <summary>
        /// Datos de lectura.
        /// </summary>
        private ReaderData datos_lectura = null;
        /// <summary>
        /// Manejador de eventos.
        /// </summary>
        public EventHandler manejador = null;
        /// <summary>
        /// Información del código leído.
        /// </summary>
        public String[] infoCodigo = new String[2];
        /// <summary>
        /// Identificador.
        /// </summary>
        public int id = 0;
        /// <summary>
        /// Contador de intentos.
        /// </summary>
        public int inic = 0;
        #endregion

        #region Constructores
        /// <summary>
        /// Consructor. Activa el flag, establece la manera 
        /// de tratar los datos leídos y les da un nùmero.
        /// </summary>
        public CodBarras()
        {
            // Unlike the TextBox constructor, this one opens the reader immediately; the other
            // needs inicializacion before activarParaLeer.
            listo = false;
            incCont();            
            lector = null;
            inicializarLector();
        }
        /// <summary>
        /// Constructor de la clase. Activa el flag, establece la manera 
        /// de tratar los datos leídos y les da un nùmero.
        /// </summary>
        /// <param name="salida">Cx de texto donde sacará la información 
        /// el lector de código de barras.</param>
        public CodBarras(TextBox salida)
        {
            listo = false;            
            incCont();
            this.salida = salida;
            lector = null;
        }
        /// <summary>
        /// Incrementa el número de identificador de la clase.
        /// </summary>
        private static void incCont()
        {
            // The static counter counts instances; it is not copied into id, which stays zero in
            // the message shown on failure.
            cont++;
        }
        #endregion

        #region Públicos
        /// <summary>
        /// Activa el leeder.
        /// </summary>
        public void activarParaLeer()
        {
            activacion();
            // listo becomes true even if no reader exists, since comenzarLectura skips the read
            // without signalling.
            listo = true;
        }
        /// <summary>
        /// Desactiva el lector.
        /// </summary>
        public void desactivarParaLeer()
        {
            desactivacion();
        }
        /// <summary>
        /// Vincula la Cx de texto a Cx de código de barras.
        /// </summary>
        /// <param name="c_texto"></param>
        public void vincularCuadro(TextBox c_texto)
        {
            salida = c_texto;
        }
        /// <summary>
        /// Inicialización del lector.
        /// </summary>
        public void inicializacion()
        {
            try
            {
                if (!inicializarLector())
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ReaderFailure"),
                                     Validador.internationalization.TranslateString("Scanner_UnableToInitBarcodeScanner") + " "
                                     + id.ToString(), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
            }
            catch 
            {}
        }
        /// <summary>
        /// Finalizar lector.
        /// </summary>
        /// <param name="e">Evento.</param>
        public void finalizacion(System.ComponentModel.CancelEventArgs e)
        {            
            finalizarLector();
        }
        #endregion
    
        #region Privados
        /// <summary>
        /// Inicilialización de las variables de entorno del lector.
        /// </summary>
        private bool inicializarLector()
        {
            // Counts every initialisation attempt, including ones that fail or are rejected
            // because a reader already exists.
            inic++;
            try
            {
                // A second call while a Reader exists returns false without recreating it, so
                // inicializacion reports a failure even though the reader is usable.
                if (lector != null)
                {
                    return false;
                }
                lector = new Reader();              
                datos_lectura = new ReaderData(ReaderDataTypes.Text,
                                               ReaderDataLengths.DefaultText);               
                // The handler must be assigned here before comenzarLectura subscribes it; adding a
                // null delegate would leave reads unnoticed.
                manejador   = notificarLectura;               
                lector.Actions.Enable();
                lector.Parameters.Feedback.Success.BeepTime = 400;              
                lector.Parameters.Feedback.Success.WaveFile = "\\windows\\decode.wav";              


                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Termina el uso del lector.
        /// </summary>
        public void finalizarLector()
        {
            try
            {                
                // Disable comes before Dispose, and the fields are nulled so a later
                // inicializarLector can build a new reader.
                if (lector != null)
                {
                    lector.Actions.Disable();
                    lector.Dispose();
                    lector = null;
                    listo  = false;
                }                
                if (datos_lectura != null)
                {
                    datos_lectura.Dispose();
                    datos_lectura = null;
                }
            }
            catch 
            {
            }
        }
        /// <summary>
        /// Inicia la lectura
        /// </summary>
        private void comenzarLectura()
        {
            try
            {
                if (lector != null && datos_lectura != null)
                {
                    // Each call adds the handler again, so activating twice without deactivating
                    // gives one notification per subscription for the same scan.
                    lector.ReadNotify += manejador;
                    // Read queues one asynchronous read; it is not requeued here, so each
                    // activation delivers at most one scan.
                    lector.Actions.Read(datos_lectura);                   
                }
            }
            catch 
            {}
        }
        /// <summary>
        /// Finaliza la lectura.
        /// </summary>
        private void pararLectura()
        {
            try
            {
                if (lector != null)
                {                    
                    lector.ReadNotify -= manejador;
                    // Flush cancels the pending read that comenzarLectura queued, so no further
                    // ReadNotify arrives after deactivation.
                    lector.Actions.Flush();
                }
            }
            catch
            {}
        }
        /// <summary>
        /// Notifica el resultado de lectura.
        /// </summary>
        /// <param name="sender">Quien envía el mensaje de evento.</param>
        /// <param name="e">Objeto que encapsula los parámetros del evento.</param>
        private void notificarLectura(System.Object sender,
                                                  EventArgs e)
        {
            try
            {
                ReaderData dLecturaEstatica;
                
                // Only SUCCESS results reach the text box; failed or cancelled reads are dropped
                // silently.
                dLecturaEstatica = lector.GetNextReaderData();
                
                if (dLecturaEstatica.Result == Results.SUCCESS)
                {
                    tratarLectura(dLecturaEstatica);
                }
                
            }
            catch 
            {}
        }
        /// <summary>
        /// Trata la lectura del código de barras.
        /// </summary>
        /// <param name="datos_leidos">Datos leídos.</param>
        /// <returns></returns>
        private string[] tratarLectura(ReaderData datos_leidos)
        {
            try
            {
                String type;
                String texto;

                type = datos_leidos.Source;
                texto = datos_leidos.Text;

                infoCodigo[0] = type;
                infoCodigo[1] = texto;
                // Needs a TextBox from the constructor or vincularCuadro; with none set the
                // assignment throws and is caught, so the scan is stored in infoCodigo but not
                // shown.
                salida.Text = infoCodigo[1];
                return infoCodigo;                
            }
            catch 
            {
                return infoCodigo;
            }                    
        }
        #endregion

        #region Funciones auxiliares
        /// <summary>
        /// Inicia la lectura del leeder.
        /// </summary>
        public void activacion()
        {
            comenzarLectura();          
        }
        /// <summary>
        /// Detiene la lectura del leeder.
        /// </summary>
        public void desactivacion()
        {
            pararLectura();
        }
        #endregion

        #region Variables
        /// <summary>
        /// Contador de objetos CodBarras.
        /// </summary>
        private static int cont = 0;
        #endregion
    }
}
