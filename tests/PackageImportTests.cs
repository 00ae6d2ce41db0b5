using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The desktop program's package import (Ctrl+I): the files the open dialog gives are analysed
    /// by the program's configuration operation and copied into its package folder.
    /// </summary>
    [Collection(nameof(PcrConfigurationTests))]
    public class PackageImportTests
    {
        public PackageImportTests()
        {
            ProgramStart.BusinessLogic();
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.MainApp;
            new ProgramStart.Host().Run();
        }

        private static string TempFile(string name, byte[] content)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>A one-sample 8 kHz mono PCM WAV.</summary>
        private static byte[] Wav()
        {
            var s = new MemoryStream();
            var w = new BinaryWriter(s);
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(38); w.Write(Encoding.ASCII.GetBytes("WAVE"));
            w.Write(Encoding.ASCII.GetBytes("fmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
            w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(2); w.Write((short)0);
            return s.ToArray();
        }

        /// <summary>
        /// A text-to-speech pack's header as the TTS processor reads it: language "en-US" after a
        /// 4-byte header word, speaker "Anna" at 303 and gender 0 at 343 (UTF-16 text).
        /// </summary>
        private static byte[] TtsPack()
        {
            var pack = new byte[344];
            Encoding.Unicode.GetBytes("en-US").CopyTo(pack, 4);
            Encoding.Unicode.GetBytes("Anna").CopyTo(pack, 303);
            return pack;
        }

        /// <summary>Runs the import command as Ctrl+I's prepare command hands it the chosen files.</summary>
        private static void Import(params string[] files)
        {
            var command = (CpsCommandBase)CommandHandlerFactory.GetCommandHandlerInstance().ImportVoiceAnnouncementCommand;
            Assert.True((bool)command.Execute(new List<string>(files)));
            var progress = command.CpsInternalInstances.ProgressBarService;
            for (int i = 0; i < 200 && !progress.Completed; i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(progress.Successful);
        }

        private static string Imported(string file) =>
            Path.Combine(ServiceContainer.Instance.PackageManagementService.GetCpsVaImportPath(), Path.GetFileName(file));

        /// <summary>
        /// A WAV is checked as a device-playable RIFF/WAVE file and joins the voice announcements
        /// that a write packs for the radio.
        /// </summary>
        [Fact]
        public void AVoiceAnnouncementWavIsCopiedIntoTheProgramsFolder()
        {
            string wav = TempFile("Unit7Greeting.wav", Wav());
            File.Delete(Imported(wav));

            Import(wav);

            Assert.Equal(Wav(), File.ReadAllBytes(Imported(wav)));
            Assert.Contains(Imported(wav), ServiceUtility.ListVaFiles());
        }

        /// <summary>
        /// The import's progress run with nothing queued, so no progress context ever set, ends
        /// successful instead of throwing and staying running.
        /// </summary>
        [Fact]
        public void AProgressRunWithoutAContextEnds()
        {
            var progress = new ProgressBarService();

            progress.RunAllWorkers();

            Assert.True(progress.Completed);
            Assert.True(progress.Successful);
        }

        /// <summary>
        /// A text-to-speech pack goes through the same import (its header is read by the TTS
        /// processor) and joins the text-to-speech packs that a write packs for the radio.
        /// </summary>
        [Fact]
        public void ATextToSpeechPackIsCopiedIntoTheProgramsFolder()
        {
            string tts = TempFile("Unit7Voice.ttspack", TtsPack());
            File.Delete(Imported(tts));

            Import(tts);

            Assert.Equal(TtsPack(), File.ReadAllBytes(Imported(tts)));
            Assert.Contains(Imported(tts), ServiceUtility.ListTtsFiles());
        }
    }
}
