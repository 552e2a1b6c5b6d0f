using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SICRET_PDA
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public class Logger
	{
		private static Logger log;
		/// <summary>
		/// A relative file name, resolved against the current directory.
		/// </summary>
		private string m_logFile = "log_errores.txt";
		/// <summary>
		/// 1048576 bytes is 1 MB. A larger existing log is deleted when the singleton is created.
		/// </summary>
		private int m_maxLogFileBytes = 1048576;
		private static object lockerLog = new object();
		
		private Logger()
		{
			if(!ExistsLogFile())
			{
				CreateLogFile();
			}
			else 
			{
				if(ExceedMaximunFileSize())
				{
					DeleteLogFile();
				}
			}
		}

		/// <summary>
		/// Lazy singleton. The size check therefore runs only once per process.
		/// </summary>
		public static Logger GetInstance()
		{
			if(log == null)
			{
				log=new Logger();
			}
			return log;
		}

		private bool ExistsLogFile()
		{
			return File.Exists(m_logFile);
		}

		private bool ExceedMaximunFileSize()
		{
			return new FileInfo(m_logFile).Length > m_maxLogFileBytes;
		}

		private void CreateLogFile()
		{
			// Creates an empty file and releases the handle immediately, so later writers can open
			// it.
			using(File.Create(m_logFile))
			{
			}
		}

		private void DeleteLogFile()
		{
			try{
				File.Delete(m_logFile);
			}catch(Exception){}
		}

		public void WriteErrorLog(string msg)
		{
			try{
			// The lock serializes writers within this process so that entries do not interleave.
			lock(lockerLog)
			{
				using(StreamWriter sw=new StreamWriter(m_logFile,true))
				{
					sw.WriteLine(DateTime.Now.ToString() + " - Excepción: " + msg);
					sw.WriteLine("------------------------------------------");
				}
			}	
			}catch(Exception){}
		}

		public void WriteGroundLog(string msg)
		{
			try{
			// This overload writes without taking lockerLog.
			using(StreamWriter sw=new StreamWriter(m_logFile,true))
			{
				sw.WriteLine(DateTime.Now.ToString() + " - Tierras: " + msg);
				sw.WriteLine("------------------------------------------");
			}	
			}catch(Exception){}
		}

		public void WriteErrorLog(string msg, string stackTrace)
		{
			try{
			lock(lockerLog)
			{
				using(StreamWriter sw=new StreamWriter(m_logFile,true))
				{
					sw.WriteLine(DateTime.Now.ToString() + " - Excepción: " + msg);
					sw.WriteLine(stackTrace);
					sw.WriteLine("------------------------------------------");
				}
			}
			}catch(Exception){}
		}

		public void WriteErrorLog(Exception ex)
		{
			try{
			lock(lockerLog)
			{
				using(StreamWriter sw=new StreamWriter(m_logFile,true))
				{
					sw.WriteLine(DateTime.Now.ToString() + " - Excepción: " + ex.Message);
					sw.WriteLine(ex.StackTrace);
					sw.WriteLine("------------------------------------------");
				}
			}
			}catch(Exception){}
		}

        /// <summary>
        /// Escribe en el log de errores la excepción y el método en el que se produjo.
        /// Si el fichero supera el tamaño máximo, se recorta dejando sólo las últimas líneas.
        /// </summary>
        /// <param name="ex">Excepción a registrar</param>
        /// <param name="method">Método en el que se produjo la excepción</param>
        public void WriteErrorLog(Exception ex, string method)
        {
            try
            {
                lock (lockerLog)
                {
                    // Only this overload trims the file by size, using a 3,000,000-byte threshold
                    // that differs from the 1 MB check at startup.
                    FileInfo fi = new FileInfo(m_logFile);
                    //paara no excederse de un tamaño máximo de 3mb el archivo
                    if (fi.Exists && fi.Length > 3000000)
                    {
                        SortedList<int, string> list = new SortedList<int, string>();
                        //abrimos el archivo y obtenemos su contenido linea a linea
                        using (StreamReader sw = fi.OpenText())
                        {
                            String aux = "";
                            int i = 1;
                            // The whole file is read into memory before it is rewritten.
                            while ((aux = sw.ReadLine()) != null)
                            {
                                list.Add(i, aux);
                                i++;
                            }
                        }
                        //recortamos el fichero para eliminar lo más antigüo
                        using (StreamWriter sw = fi.CreateText())
                        {
                            //escribimos hasta las 100 ultimas lineas en el log
                            for (int i = list.Count - 100; i < list.Count; i++)
                            {
                                sw.WriteLine(list[i]);
                            }
                        }
                    }
                    //volvemosa abrimos el archivo para aladir al final todo lo nuevo
                    using (StreamWriter sw = fi.AppendText())
                    {
                        sw.WriteLine(DateTime.Now.ToString() + " - Exception en " + method + ": " + ex.Message);
                        sw.WriteLine(ex.StackTrace);
                        sw.WriteLine("------------------------------------------");
                    }
                }
            }
            catch (Exception) { }
        }

	}
}
