using System;
using System.IO;
using System.Reflection;
using OpenNETCF.Net;

namespace SICRET_PDA
{
    /// <summary>
    /// Static holder for device settings read from and written to a plain text file of alternating
    /// label and value lines. Every field is global, so a value set anywhere is the one WriteFile
    /// saves.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Relative name, passed as is to AccesoFicheros; the folder it resolves against depends on
        /// that class, not on AppDir.
        /// </summary>
        private static string FICHERO_CONFIG = "config.txt";
        public static string DIR_RAÍZ_BD = "\\";
        public static string nombre_BD_local;
        private static string BD_local_Name;
        public static string url_webService;
        public static int timeThread;
        public static int timeOUT;
        public static int timeConnection;
        public static string url_Update;
        public static string box_prefix;
        public static bool debug_mode;
        public static int id_admin, id_coord;
        public static int maxInactivityHours;
        public static string AppDir;
        public static PDAModels pdaModel;
        public static int pdaYear, currentConfigYear, minSignalStrength;
        public static string PreferredNetwork;
        /// <summary>
        /// Loads settings from the file; any field that could not be read keeps its prior value
        /// (zero, null or false on first start).
        /// </summary>
        public static void Initialize()
        {
            ReadFile();
        }
        /// <summary>
        /// Función auxiliar que se encarga de leer el fichero de configuración de la Aplicación.
        /// </summary>
        public static void ReadFile()
        {
            // One catch covers the whole read, so a bad line stops parsing there: fields after it
            // keep old values, fields before it already hold the new ones, and only a log line
            // records it.
            try
            {
                // Get directory
                string dir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                // AppDir is set before the file is opened, so it is filled even when reading
                // fails.
                AppDir = dir;
                
                AccesoFicheros accesoFichero=new AccesoFicheros();
                // The reader is positional: each leerLinea call consumes exactly one line, and the
                // sequence below must match WriteFile line for line. Inserting a setting means
                // adding a label read and a value read at the same spot in both methods.
                accesoFichero.inicializarLectura(Config.FICHERO_CONFIG);

                // Read BD_Local stringName
                BD_local_Name = accesoFichero.leerLinea();
                // The first line has no label line before it, unlike every other setting.
                nombre_BD_local = Path.Combine(dir, BD_local_Name);

                // Read Identifier of web service URL (ignore it)
                accesoFichero.leerLinea();

                // Read WS URL
                Config.url_webService = accesoFichero.leerLinea();

                // Read Admin. Identifier (ignore it)
                accesoFichero.leerLinea();

                // Read Admin Identifier
                Config.id_admin = int.Parse(accesoFichero.leerLinea());

                // Read debug identifier (ignore it)
                accesoFichero.leerLinea();

                // Read debug mode
                debug_mode = (int.Parse(accesoFichero.leerLinea()) == 1); // 1 = debug / 0 = no debug

                // Read time thread identifier (ignore it)
                accesoFichero.leerLinea();

                // Read timer time (time thread)
                Config.timeThread = Int32.Parse(accesoFichero.leerLinea());

                // Read timeOUT identifier (ignore it)
                accesoFichero.leerLinea();

                // Read timer time (timeOUT)
                timeOUT = Int32.Parse(accesoFichero.leerLinea());

                // Read timeConnection identifier (ignore it)
                accesoFichero.leerLinea();

                // Read timer time (timeConnection)
                Config.timeConnection = Int32.Parse(accesoFichero.leerLinea());
                
                // Read Identifier of update URL (ignore it)
                accesoFichero.leerLinea();

                // Read update URL
                Config.url_Update = accesoFichero.leerLinea();

                // Read ID_COORDINATOR (ignore it)
                accesoFichero.leerLinea();

                // Read ID_COORDINATOR
                Config.id_coord = int.Parse(accesoFichero.leerLinea());

                // Read maxInactivityHours (ignore it)
                accesoFichero.leerLinea();

                // Read maxInactivityHours
                Config.maxInactivityHours = int.Parse(accesoFichero.leerLinea());

                // Read box_prefix (ignore it)
                accesoFichero.leerLinea();

                // Read box_prefix
                Config.box_prefix = accesoFichero.leerLinea();

                // Read pda model (ignore it)
                accesoFichero.leerLinea();

                // Read PDA Model
                pdaModel = (PDAModels)Enum.Parse(typeof(PDAModels),accesoFichero.leerLinea(), true);

                // Read ConfigYear (ignore it)
                accesoFichero.leerLinea();

                // Read ConfigYear
                currentConfigYear = int.Parse(accesoFichero.leerLinea());

                // Read minSignalStrenght (ignore it)
                accesoFichero.leerLinea();

                // Read minSignalStrenght
                minSignalStrength = int.Parse(accesoFichero.leerLinea());

                // Read PreferredNetwork (ignore it)
                accesoFichero.leerLinea();

                // Read PreferredNetwork
                PreferredNetwork = accesoFichero.leerLinea();

                // Skipped when any step above throws, so the reader is left open in that case.
                accesoFichero.cerrarLectura();
            }
            catch (Exception ex)
            {
                // Only the message is logged; the caller is not told the read failed.
                Logger.GetInstance().WriteErrorLog("Error reading config file: " + ex.Message);
            }
        }
        /// <summary>
        /// Almacena la configuración de la aplicación en los campos correspondientes.
        /// </summary>
        public static void WriteFile()
        {
            // Rewrites the whole file from the static fields, so call it only after ReadFile or
            // after every field is set, or defaults such as null URLs or zeros are saved.
            try
            {
                // Get Directory
                string dir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                // Same directory lookup as ReadFile; the result only refreshes AppDir.
                AppDir = dir;
                AccesoFicheros accesoFichero=new AccesoFicheros();
                // Label lines are written here so a person can edit the file, but ReadFile skips
                // them, so their text can change freely while their count and position cannot.
                accesoFichero.inicializarEscritura(Config.FICHERO_CONFIG);

                // Write BD_local stringName name
                accesoFichero.escribirLinea(BD_local_Name);

                // Write Identifier of web service URL
                accesoFichero.escribirLinea("//WEBSERVICE");

                // Write WS URL
                accesoFichero.escribirLinea(url_webService);

                // Write Identifier of Admin. Identifier
                accesoFichero.escribirLinea("//ID_ADMIN");
                
                // Write Admin Identifier Value
                accesoFichero.escribirLinea(id_admin.ToString());

                // Write debug identifier
                accesoFichero.escribirLinea("//Modo de depuración (0 - Desactivado, 1 - Activado)");

                // Write debug mode
                accesoFichero.escribirLinea(debug_mode ? "1" : "0");

                // Write time thread identifier 
                accesoFichero.escribirLinea("//Tiempo del Timer");

                // Write timer time (time thread)
                accesoFichero.escribirLinea(timeThread.ToString());

                // Write timeOUT identifier
                accesoFichero.escribirLinea("//TimeOut Timer");

                // Write timer time (timeOUT)
                accesoFichero.escribirLinea(timeOUT.ToString());

                // Write timeConnection identifier
                accesoFichero.escribirLinea("//TimerConnection");

                // Write timer time (timeConnection)
                accesoFichero.escribirLinea(timeConnection.ToString());
                
                // Write Identifier of update URL
                accesoFichero.escribirLinea("//Ruta Actualización");

                // Write update URL
                accesoFichero.escribirLinea(url_Update);

                // Write ID_COORDINATOR identifier
                accesoFichero.escribirLinea("//ID_COORDINATOR");

                // Write ID_COORDINATOR
                accesoFichero.escribirLinea(id_coord.ToString());

                // Write maxInactivityHours identifier
                accesoFichero.escribirLinea("//Tiempo máximo de inactividad.");

                // Write maxInactivityHours
                accesoFichero.escribirLinea(maxInactivityHours.ToString());

                // Write box_prefix identifier
                accesoFichero.escribirLinea("//Prefijo de cajas.");

                // Write box_prefix
                accesoFichero.escribirLinea(box_prefix);


                // Write pda model identifier
                accesoFichero.escribirLinea("//Modelo PDA [1:Primer modelo|2:Segundo modelo]");

                // Write PDA Model
                accesoFichero.escribirLinea(((int)pdaModel).ToString());

                
                // Write ConfigYear identifier
                accesoFichero.escribirLinea("//Fecha Actual");

                // Write ConfigYear
                accesoFichero.escribirLinea(currentConfigYear.ToString());

                // Write minSignalStrength identifier
                accesoFichero.escribirLinea("//Nivel de Cobertura minimo");

                // Write minSignalStrength
                accesoFichero.escribirLinea(minSignalStrength.ToString());

                // Last pair, read last by ReadFile; new settings go after it in both methods.
                accesoFichero.escribirLinea("//Red de Trabajo");
                accesoFichero.escribirLinea(PreferredNetwork);

                // Not reached if a write throws, leaving a partly written file that ReadFile will
                // stop parsing at the first missing or non-numeric value.
                accesoFichero.cerrarEscritura();


            }
            catch (Exception ex)
            {
                // Failure is only logged; callers continue as if the save succeeded.
                Logger.GetInstance().WriteErrorLog("Error writing config file: " + ex.Message);
            }
        }
    }
}
