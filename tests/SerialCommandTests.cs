/*
 * Tests the serial command line numbered 7 through a pseudo-terminal, checking both the frames it
 * receives and the frames it sends. The fixture opens the line and the peer end, then collects
 * every OnCommand event into a list. Incoming frames are written to the peer before the read
 * handler is called by hand. Outgoing frames are read back from the peer until the end marker
 * arrives. xUnit builds a new instance for each test, so each test gets its own open and close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using MIVENIX;
using TouchPanel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// tests/run.sh links COM7 to one end of a pty pair and COM7.peer to the other. Mono never
    /// raises DataReceived, so the test reads the line itself once it has written to it.
    /// </summary>
    public class SerialCommandTests : IDisposable
    {
        class LigneDeTest : SerialCommand
        {
            /// <summary>
            /// Number 7 matches COM7 and is checked later as serialCommandNum.
            /// </summary>
            public LigneDeTest() : base(7) { }
            /// <summary>
            /// Both arguments are null, so the handler must not need its sender or event data.
            /// </summary>
            public void lire() { getdataIn(null, null); }
        }

        readonly LigneDeTest _ligne = new LigneDeTest();
        readonly FileStream _autreBout = new FileStream("COM7.peer", FileMode.Open, FileAccess.ReadWrite);
        readonly List<SerialCommand.SerialCommandEventArgs> _commandes = new List<SerialCommand.SerialCommandEventArgs>();

        public SerialCommandTests()
        {
            // Events are appended in the order they are raised, so the indexes below follow
            // arrival order.
            _ligne.OnCommand += delegate (object sender, SerialCommand.SerialCommandEventArgs e) { _commandes.Add(e); };
            _ligne.open();
        }

        public void Dispose()
        {
            _ligne.close();
            _autreBout.Dispose();
        }

        void Recoit(string data)
        {
            byte[] octets = Encoding.ASCII.GetBytes(data);
            _autreBout.Write(octets, 0, octets.Length);
            _autreBout.Flush();
            // The pause lets the pty deliver all the bytes before the single read.
            Thread.Sleep(200);
            _ligne.lire();
        }

        [Fact]
        public void TramesRecues_donnentLesCommandes()
        {
            // The unknown key "inconnu" is expected to raise no event.
            Recoit("\u0002badge = 12 AB\u0003\u0002indiv=id42x\u0003\u0002inconnu=1\u0003");
            Recoit("\u0002openrelay=3\u0003\u0002openrelay\u0003\u0002bad");
            Assert.Equal(4, _commandes.Count);
            Recoit("ge=77\u0003");

            Assert.Equal(SerialCommand.Command.badge, _commandes[0].command);
            // "12 AB" is expected with spaces dropped and letters lowercased.
            Assert.Equal("12ab", _commandes[0].badge);
            Assert.Equal(7, _commandes[0].serialCommandNum);
            Assert.Equal(SerialCommand.Command.individu, _commandes[1].command);
            // "id42x" is expected to give 42.
            Assert.Equal(42, _commandes[1].individu);
            Assert.Equal(3, _commandes[2].relayNum);
            Assert.Equal(SerialCommand.Command.openrelay, _commandes[3].command);
            // A frame with no value gives relay 0.
            Assert.Equal(0, _commandes[3].relayNum);
            Assert.Equal("77", _commandes[4].badge);
            Assert.Equal(5, _commandes.Count);
        }

        [Fact]
        public void SendCheckAccesResult_refusQuiPeutEtreForce()
        {
            CheckAccesInfos ca = new CheckAccesInfos();
            ca.codeRetour = CheckAccesInfos.CodeRetourEnum.AccesRefuse;
            ca.forceAccessAllowed = true;
            ca.individu = new Individu();
            ca.individu.ID = 42;
            ca.individu.NomPrenom = "DUPONT Jean";

            _ligne.sendCheckAccesResult(ca);
            string trame = "";
            byte[] octets = new byte[256];
            // A frame may arrive over several reads, so text is added until it ends with ETX.
            while (!trame.EndsWith("\u0003"))
                trame += Encoding.UTF8.GetString(octets, 0, _autreBout.Read(octets, 0, octets.Length));

            Assert.StartsWith("\u0002", trame);
            string[] champs = trame.Trim('\u0002', '\u0003').Split('#');
            // Sorting makes the check ignore field order. The expected "" means the frame holds
            // one empty field beside the '#' separators.
            Array.Sort(champs, StringComparer.Ordinal);
            Assert.Equal(new[] { "", "code=1", "codestr=Acces refuse", "forcerRefusAllowed=1", "indivId=42", "nomprenom=DUPONT Jean" }, champs);
        }
    }
}
