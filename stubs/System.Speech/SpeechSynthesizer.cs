// Stand-in for System.Speech.Synthesis.SpeechSynthesizer, SynthesizerState and SpeakCompletedEventArgs (System.Speech,
// which Mono lacks). The text is handed to espeak-ng when it is on PATH; without it each utterance completes at once, silent.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace System.Speech.Synthesis
{
    public enum SynthesizerState { Ready, Speaking, Paused }

    public class SpeakCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SpeakCompletedEventArgs(Exception error, bool cancelled) : base(error, cancelled, null) { }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private readonly object sync = new object();
        private Task cola = Task.FromResult(0);   // las frases se dicen de a una, en el orden pedido
        private Process proceso;
        private bool disposed;

        public event EventHandler<SpeakCompletedEventArgs> SpeakCompleted;

        public SynthesizerState State { get; private set; }

        /// <summary>
        /// The voices espeak-ng lists (its VoiceName column), or one default voice when it is not installed.
        /// </summary>
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            List<InstalledVoice> voces = new List<InstalledVoice>();
            Process p = Iniciar("espeak-ng", "--voices", false);
            if (p != null)
            {
                string[] lineas = p.StandardOutput.ReadToEnd().Split('\n');
                p.WaitForExit();
                for (int i = 1; i < lineas.Length; i++)
                {
                    string[] c = lineas[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (c.Length >= 4)
                        voces.Add(new InstalledVoice(c[3]));
                }
            }
            if (voces.Count == 0)
                voces.Add(new InstalledVoice("Default"));
            return voces.AsReadOnly();
        }

        /// <summary>
        /// Queues the text and returns at once; SpeakCompleted is raised, on the caller's synchronization context, when it has been said.
        /// </summary>
        public void SpeakAsync(string textToSpeak)
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);
            AsyncOperation op = AsyncOperationManager.CreateOperation(null);
            lock (sync)
                cola = cola.ContinueWith(t => Hablar(textToSpeak, op), TaskScheduler.Default);
        }

        private void Hablar(string texto, AsyncOperation op)
        {
            Exception error = null;
            if (!disposed)
            {
                State = SynthesizerState.Speaking;
                try
                {
                    Process p = Iniciar("espeak-ng", "--stdin -b 1", true);
                    if (p != null)
                    {
                        lock (sync)
                        {
                            proceso = p;
                            if (disposed)
                                p.Kill();
                        }
                        byte[] bytes = Encoding.UTF8.GetBytes(texto ?? "");
                        p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                        p.StandardInput.Close();
                        string errores = p.StandardError.ReadToEnd();
                        p.WaitForExit();
                        if (p.ExitCode != 0 && !disposed)
                            error = new InvalidOperationException("espeak-ng: " + errores.Trim());
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                lock (sync)
                    proceso = null;
                State = SynthesizerState.Ready;
            }
            op.PostOperationCompleted(s =>
            {
                if (!disposed && SpeakCompleted != null)
                    SpeakCompleted(this, new SpeakCompletedEventArgs(error, false));
            }, null);
        }

        /// <summary>
        /// Halts the utterance being said (the espeak-ng process is stopped).
        /// </summary>
        public void Pause()
        {
            lock (sync)
            {
                if (proceso != null && State == SynthesizerState.Speaking)
                {
                    Process kill = Iniciar("kill", "-STOP " + proceso.Id, false);
                    if (kill != null)
                        kill.WaitForExit();
                }
                State = SynthesizerState.Paused;
            }
        }

        /// <summary>
        /// Ends what is being said; queued text is dropped and no more SpeakCompleted is raised.
        /// </summary>
        public void Dispose()
        {
            lock (sync)
            {
                disposed = true;
                try
                {
                    if (proceso != null)
                        proceso.Kill();
                }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// Starts a program found on PATH; null when it is not installed.
        /// </summary>
        private static Process Iniciar(string programa, string argumentos, bool entrada)
        {
            ProcessStartInfo psi = new ProcessStartInfo(programa, argumentos);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardInput = entrada;
            psi.RedirectStandardOutput = !entrada;
            psi.RedirectStandardError = entrada;
            try
            {
                return Process.Start(psi);
            }
            catch (Win32Exception)
            {
                return null;
            }
        }
    }
}
