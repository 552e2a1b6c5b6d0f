/*
 * Loads a translation file from the application's Traductor folder into a map from each language
 * to its code-to-text pairs. The file is read line by line. A line containing '[' starts a
 * language section, and every other line is a tab-separated code and text that goes into the
 * section named last. Lines that fail to parse are written to the console and skipped, so one bad
 * line does not stop the load.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace SICRET_PDA
{
    class UT_Internationalization_File_Reader
    {
        private const String DICTIONARY_FILENAME = "Language";
        /// <summary>
        /// The folder path ends with a backslash so the file name can be appended directly.
        /// </summary>
        private static String RUTA = Config.AppDir + @"\Traductor\";
        /// <summary>
        /// The reader is created in LoadFile and closed once the loop has read to the end of the
        /// stream.
        /// </summary>
        private StreamReader dictionaryFile;
        /// <summary>
        /// Constructor de la clase. Inicializa las variables de la misma
        /// </summary>
        internal UT_Internationalization_File_Reader()
        {
            dictionaryFile = null;
        }
        /// <summary>
        /// Abre el fichero y lee linea por linea el contenido del mismo
        /// </summary>
        internal System.Collections.Generic.Dictionary<AvailableLanguages, Dictionary<String, String>> LoadFile()
        {
            Dictionary<AvailableLanguages, Dictionary<String, String>> languages = new Dictionary<AvailableLanguages, Dictionary<String, String>>();
            String fullFilePath = RUTA + DICTIONARY_FILENAME;
            if (System.IO.File.Exists(fullFilePath))
            {
                String languageInFile = String.Empty;

                AvailableLanguages tipoIdiomaEnFichero;
                String sLineaTemporal = String.Empty;
                String[] aLineaProcesada;
                String sCodigoTraduccion = String.Empty;
                String sTextoTraduccion = String.Empty;
                dictionaryFile = new StreamReader(System.IO.File.Open(fullFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read));
                Dictionary<String, String> langStrings = new System.Collections.Generic.Dictionary<String, String>();
                while (!dictionaryFile.EndOfStream)
                {
                    try
                    {
                        sLineaTemporal = dictionaryFile.ReadLine();

                        // A '[' anywhere in the line makes it a section header. All brackets are
                        // stripped, so "[es]" leaves "es", which is then parsed without regard to
                        // case.
                        if (sLineaTemporal.IndexOf('[') != -1)
                        {
                            sLineaTemporal = sLineaTemporal.Replace("[", "");
                            sLineaTemporal = sLineaTemporal.Replace("]", "");
                            //Si no tenemos el idioma lo annadimos
                            tipoIdiomaEnFichero = (AvailableLanguages)Enum.Parse(typeof(AvailableLanguages), sLineaTemporal, true);
                            // This is set only after a successful parse. If a header names no
                            // known language, the lines that follow keep going to the previous
                            // section.
                            languageInFile = sLineaTemporal;
                            if (!languages.ContainsKey(tipoIdiomaEnFichero))
                            {
                                languages.Add(tipoIdiomaEnFichero, new Dictionary<String, String>());
                            }
                            continue;
                        }
                        else
                        {
                            // A line with no tab, including an empty line, splits into a single
                            // element. Reading index 1 then throws, and the catch skips the line.
                            aLineaProcesada = sLineaTemporal.Split('\t');
                            sCodigoTraduccion = aLineaProcesada[0];
                            sTextoTraduccion = aLineaProcesada[1];
                            KeyValuePair<String, String> pair = new KeyValuePair<string, string>(sCodigoTraduccion.ToUpper(), sTextoTraduccion);
                            // Before any header, languageInFile is empty, so this parse throws and
                            // those lines are skipped.
                            tipoIdiomaEnFichero = (AvailableLanguages)Enum.Parse(typeof(AvailableLanguages), languageInFile, true);
                            //Si no esta lo metemos directamente                        
                            if (!languages.ContainsKey(tipoIdiomaEnFichero))
                            {
                                languages.Add(tipoIdiomaEnFichero, new Dictionary<String, String>());
                                languages[tipoIdiomaEnFichero].Add(pair.Key, pair.Value);
                            }
                            //Si existe el idioma
                            else
                            {
                                // Codes are stored upper-cased, so "ok" and "OK" in one section
                                // collide. The first one read is kept and later ones are ignored.
                                if (!languages[tipoIdiomaEnFichero].ContainsKey(pair.Key))
                                {
                                    languages[tipoIdiomaEnFichero].Add(pair.Key, pair.Value);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Console.Write(ex);
                    }
                }
                dictionaryFile.Close();
            }
            //Si no existe el fichero retornamos un diccionario vacio
            else
            {
                // A missing file gives an empty map rather than an error.
                languages = new Dictionary<AvailableLanguages, Dictionary<string, string>>();
            }
            return languages;
        }

    }
}
