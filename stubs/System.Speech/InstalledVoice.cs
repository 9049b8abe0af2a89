// Stand-in for System.Speech.Synthesis.InstalledVoice and VoiceInfo (System.Speech, which Mono lacks): a voice by its name.
namespace System.Speech.Synthesis
{
    public class InstalledVoice
    {
        internal InstalledVoice(string name)
        {
            VoiceInfo = new VoiceInfo(name);
        }

        public VoiceInfo VoiceInfo { get; private set; }
    }

    public class VoiceInfo
    {
        internal VoiceInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
