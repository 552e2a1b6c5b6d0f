using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;


namespace SICRET_PDA
{
    /// <summary>
    /// Plays feedback sounds through the platform PlaySound call, from embedded data or from wav
    /// files in the application folder.
    /// </summary>
    public class Sound
    {
        public const int POWER_OFF = 1;
        [DllImport("coredll.dll")]
        public static extern bool PlaySound(byte[] data, IntPtr hMod, uint dwFlags); 

        [DllImport("coredll.dll")]
        public static extern int PlaySound(string szSound, IntPtr hModule, int flags);
        /// <summary>
        /// Paths are built once from Config.AppDir when the class is first used; a later change to
        /// AppDir is not picked up.
        /// </summary>
        public static string PATH_FILESOUNDS = Config.AppDir + @"\";
        public static string SET_POWER_ON    = PATH_FILESOUNDS + "reposicionEva1.wav";
        public static string SET_POWER_OFF   = PATH_FILESOUNDS + "corteEva1.wav";
        public static string BEEP            = PATH_FILESOUNDS + "beep.wav";
        public static string ERROR           = PATH_FILESOUNDS + "beepError.wav";
        public static string INFO            = PATH_FILESOUNDS + "beepInfo.wav";
        
        // The sound playing from memory, pinned until the next one starts.
        private static GCHandle m_playingResource;

        public Sound() { }

        public void PlayWavResource(int type)
        {
            try
            {
                // Any type other than POWER_OFF plays the restore sound.
                byte[] CortRep = (type == Sound.POWER_OFF ? Local.Audio.CorteEva1 : Local.Audio.reposicionEva1);
                // SND_MEMORY plays from memory and SND_ASYNC returns at once. The byte array stays
                // pinned while the sound plays, because playback keeps reading it; the previous one
                // is released once this call has stopped it.
                GCHandle previous = m_playingResource;
                m_playingResource = GCHandle.Alloc(CortRep, GCHandleType.Pinned);
                PlaySound(CortRep, IntPtr.Zero, (uint)(PlaySoundFlags.SND_MEMORY | PlaySoundFlags.SND_ASYNC));
                if (previous.IsAllocated) previous.Free();
            }
            catch (Exception e)
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"),
                                 Validador.internationalization.TranslateString("Sound_UnableToPlaySound") + e.ToString(),
                                 MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
            }
        }

        public void Play(string nombre_fichero)
        {
            try
            {
                // SND_FILENAME | SND_ASYNC is a file name played without waiting, so a second call cuts off the
                // first sound.
                PlaySound(nombre_fichero, IntPtr.Zero, (int)(PlaySoundFlags.SND_FILENAME | PlaySoundFlags.SND_ASYNC));

            }
            catch (Exception e)
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"),
                                 Validador.internationalization.TranslateString("Sound_UnableToPlaySound") + e.ToString(),
                                 MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
            }
        }
    }
}
