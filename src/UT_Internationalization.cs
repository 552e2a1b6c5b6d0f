using System;
using System.Collections.Generic;

namespace SICRET_PDA{
    public class UT_Internationalization
    {
        #region Atributos

        // Diccionario con diferentes traducciones
        Dictionary<AvailableLanguages, Dictionary<String, String>> dicTranslates;
        /// <summary>
        /// Declared but never filled in the shown code.
        /// </summary>
        Dictionary<AvailableLanguages, System.Globalization.CultureInfo> dicCultures;

        AvailableLanguages currentLanguage;
        System.Globalization.CultureInfo currentCulture;
        List<String> lOmmitedChars;

        bool upperCamelCase; // Indica si la cadena traducida tiene que ser en Upper Camel Case
        public bool UpperCamelCase
        {
            get { return upperCamelCase; }
            set
            {
                upperCamelCase = value;
            }
        }

        #endregion

        #region Constructores


        /// <summary>
        /// Constructor encargado de establecer cultura e idioma con el que se trabaja.
        /// Realizar la carga de las traducciones
        /// </summary>
        public UT_Internationalization(System.Globalization.CultureInfo culture)
        {
            // Analizar el idioma del sistema y establecerlo.
            String sculture = culture.Name.Replace("-", "_");

            AvailableLanguages language;
            try
            {
                // A culture such as "es-ES" becomes "es_ES" and is parsed without regard to case;
                // a name with no matching enum value falls back to English.
                language = (AvailableLanguages)Enum.Parse(typeof(AvailableLanguages), sculture, true);
            }
            catch (Exception e)
            {
                language = AvailableLanguages.en; // Si no es posible parsear inglés por defecto
            }
            this.upperCamelCase = false;
            this.Init(language);
        }
        public UT_Internationalization(AvailableLanguages language)
        {
            this.upperCamelCase = false;
            this.Init(language);
        }

        /// <summary>
        /// Lista de caracateres especiales que no siendo alfanuméricos no se consideran parte de
        /// las palabras.
        /// </summary>
        void Init(AvailableLanguages language)
        {
            // These characters split a sentence into words and are copied through to the output
            // unchanged.
            lOmmitedChars = new List<String>();
            lOmmitedChars.Add("·");
            lOmmitedChars.Add("\n");
            lOmmitedChars.Add("\t");
            lOmmitedChars.Add(" ");
            lOmmitedChars.Add("#");

            this.currentLanguage = language;
            UT_Internationalization_File_Reader fr = new UT_Internationalization_File_Reader();
            // Translations for every language are loaded; currentLanguage only picks which
            // dictionary to use.
            dicTranslates = fr.LoadFile();
        }

        #endregion

       

        #region Métodos

        /// <summary>
        /// Always throws; translations are loaded in Init instead.
        /// </summary>
        public void LoadTranslations()
        {
            throw new Exception("ToDo Method");
        }

        /// <summary>
        /// MetodoAuxiliar que traduce la frase de entrada. Una vez aplicadas las reglas 
        /// correspondientes.
        /// </summary>
        /// <param name="sentence">Cadena de caracteres a traducir.</param>
        private String TranslateEngine(String sentence)
        {
            if (sentence == null) sentence = string.Empty;
            String toret = String.Empty;
            // Preprocessing string:
            toret = sentence.TrimStart().TrimEnd().ToUpper();

            // Fase de traducción de la frase
            if (this.dicTranslates.ContainsKey(this.currentLanguage))   // Si existe el idioma
            {
                if (this.dicTranslates[this.currentLanguage].ContainsKey(toret))    // Si existe la key
                {
                    return this.dicTranslates[this.currentLanguage][toret];
                }
            }

            // On a miss the original text comes back with its case and spacing, not the
            // upper-cased key.
            return sentence; // En caso de no encontrar la traducción.
        }

        /// <summary>
        /// Método que traduce las palabras o frases pasadas per parámetros.
        /// </summary>
        public String TranslateString(String sentence)
        {
            if (sentence == null) sentence = string.Empty;

            String overLap = String.Empty;
            String treatedSentence = sentence;
            List<String> lDivided = new List<string>();
            List<KeyValuePair<int, string>> lOmmitedCharsFound = new List<KeyValuePair<int, string>>();
            String auxPrintChain = String.Empty;

            // Eliminamos las &
            if (treatedSentence.IndexOf('&') >= 0)
            {
                // Every '&' is removed before splitting, so a menu mnemonic in the input never
                // reaches the output.
                treatedSentence = treatedSentence.Replace("&", "");
            }

            // Se hace una división de la cadena de entrada 
            // y se eliminan los caractareste especiales.
            // Esto se hace para eliminar los posibles saltos de linia.
            // Ejemplo: "A_Palabra·CSVJTAType · example#"
            int count;
            // The loop runs one past the end so the last word is flushed into lDivided.
            for (count = 0; count < treatedSentence.Length + 1; count++)
            {
                // Comprobar fin de caracteres par asalir
                if (count == treatedSentence.Length)
                {
                    if (overLap != String.Empty)
                    {
                        lDivided.Add(overLap);
                        overLap = String.Empty;
                    }
                    
                }
                else
                {
                    if (!this.lOmmitedChars.Contains(treatedSentence[count].ToString()))
                    {
                        overLap += treatedSentence[count];
                    }
                    else
                    {
                        // Si existe contenido sin añadir a la lista principal
                        if (overLap != String.Empty)
                        {
                            lDivided.Add(overLap);
                            overLap = String.Empty;
                        }
                        // Se añaden los caracteres que se desprecian en la cadena traducida.
                        lOmmitedCharsFound.Add(new KeyValuePair<int, string>(count, treatedSentence[count].ToString()));
                        // Separators are kept in order in lDivided so joining the translated parts
                        // rebuilds the spacing; "A B" becomes "A", " ", "B".
                        lDivided.Add(treatedSentence[count].ToString());
                    }
                }
            }

            // Con la información obtenida anteriormente, se traducen las cadenas que se encuentran
            // separadas parcialmente. Al final de la ejecución se unen con los caracteres que se han despreciado.
            // Se traducen las palabras para quedarse con todo aquello que tenga contenido con letras
            String auxToTranslate;
            // Each separator is passed to TranslateEngine as well, which upper-cases and trims it
            // to an empty key and, with no entry for that key, returns it unchanged.
            foreach (String st in lDivided)
            {
                auxToTranslate = st;
                // Realiza la traducción de la cadena.
                auxPrintChain += this.TranslateEngine(auxToTranslate);
            }

            // Applied to the whole sentence, so only its first character is upper case.
            if (!this.upperCamelCase) return auxPrintChain;
            else return this.ApplyUpperCamelCase(auxPrintChain);
        }

        /// <summary>
        /// Método que traduce un conjunto de palabras.
        /// </summary>
        public List<String> TranslateString(List<String> lSentences)
        {
            List<String> toret = new List<string>();
            foreach (String s in lSentences)
            {
                toret.Add(this.TranslateString(s));
            }

            // Each item was already treated by TranslateString, so with the flag set the case rule
            // runs twice, giving the same result.
            if (!this.upperCamelCase) return toret;
            else return this.ApplyUpperCamelCase(toret);
        }

        /// <summary>
        /// Método auxiliar que aplica upper camel case a una cadena pasada por parámetros.
        /// Upper Comel Case = La primera letra de la palabra en mayúsculas.
        /// </summary>
        public String ApplyUpperCamelCase(String sentence)
        {
            // Null and empty strings come back as they are, so Substring(0, 1) is never reached on
            // an empty string.
            if (String.IsNullOrEmpty(sentence)) return sentence;

            String auxment = sentence;

            auxment = auxment.ToLower();
            auxment = auxment.Substring(0, 1).ToUpper() + auxment.Substring(1);

            return auxment;
        }

        /// <summary>
        /// Cpnvierte una lista de palabras en upper camel case...(empezando siempre por la 
        /// primera letra de la palabra en mayusculas.
        /// </summary>
        public List<String> ApplyUpperCamelCase(List<String> sentences)
        {
            // Works on a copy, so the list passed in is not changed.
            List<String> toret = new List<string>(sentences);

            for (int i = 0; i < toret.Count; i++)
            {
                toret[i] = this.ApplyUpperCamelCase(toret[i]);
            }

            return toret;
        }

        #endregion
    }
}
