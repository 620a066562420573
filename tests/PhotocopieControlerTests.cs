/*
 * Tests of PhotocopieControler, driven without a board through test_AddPhoto. Each instance builds
 * a controller whose colour reader is 2 and records every photocopieEvent it raises. The tests
 * check counting up to the page limit and that showing the same badge again ends the session. They
 * also check that colour depends on the reader ID and that a disposed board makes newBadge throw
 * PeriphNotConnected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MIVENIX;
using TouchPanel;
using Xunit;

namespace Tests
{
    public class PhotocopieControlerTests
    {
        readonly PhotocopieControler _controler;
        readonly List<PhotocopieEventArgs> _evenements = new List<PhotocopieEventArgs>();

        public PhotocopieControlerTests()
        {
            PhotocopieParams p = new PhotocopieParams();
            // Reader 2 is the colour reader, so autoriseIndividu with reader 2 grants colour and
            // reader 1 does not.
            p.readerIDCouleur = 2;
            _controler = new PhotocopieControler(p);
            _controler.photocopieEvent += delegate (object sender, PhotocopieEventArgs e) { _evenements.Add(e); };
        }

        [Fact]
        public void NewBadge_copiesJusquauMaximum()
        {
            _controler.newBadge("B1", 3, false);
            _controler.test_AddPhoto();
            // Two copies out of three, so the session stays open for the infos check below.
            _controler.test_AddPhoto();

            PhotocopieEventArgs infos = _controler.getPhotocopieInfos();
            Assert.Equal(new object[] { 2, 3, "B1" }, new object[] { infos.count, infos.maxPage, infos.badge });

            // The third copy reaches the limit and closes the session; the fourth finds no open
            // session and adds no event, which is why four calls give four events.
            _controler.test_AddPhoto();
            _controler.test_AddPhoto();

            Assert.Equal("newPhoto newPhoto newPhoto ended", string.Join(" ", _evenements.ConvertAll(e => e.type)));
            // The ended event carries the final count of 3, after which the count is back to 0 and
            // the badge is forgotten.
            Assert.Equal(3, _evenements[3].count);
            Assert.Equal(0, _controler.countPhoto);
            Assert.False(_controler.isSameBadge("B1"));
        }

        [Fact]
        public void MemeBadge_fermeLaSession()
        {
            _controler.newBadge("B1", 5, false);
            _controler.test_AddPhoto();
            // Showing the open session's badge again ends that session instead of opening a new
            // one, so the next copy counts for no one and only the first newPhoto is recorded.
            _controler.newBadge("B1", 5, false);
            _controler.test_AddPhoto();

            Assert.Single(_evenements);
            Assert.Equal(0, _controler.countPhoto);
            Assert.False(_controler.isSameBadge("B1"));
        }

        [Fact]
        public void AutoriseIndividu_couleurSurLeLecteurCouleur()
        {
            // autoriseIndividu reports on standard output, so Console.Out is swapped for a
            // StringWriter and restored in finally even if an assertion fails.
            TextWriter console = Console.Out;
            StringWriter journal = new StringWriter();
            Console.SetOut(journal);
            try
            {
                _controler.autoriseIndividu(1, "B2", 10, 2);
                Assert.EndsWith("couleur" + Environment.NewLine, journal.ToString());
                // A second badge first closes B2's session, which gives three lines: B2's colour
                // grant, B2's end message, then B3's grant without colour.
                _controler.autoriseIndividu(1, "B3", 10, 1);
            }
            finally { Console.SetOut(console); }

            // Trim removes the final newline before the split; a '\r' left at the end of a line
            // does not affect the Contains checks.
            string[] lignes = journal.ToString().Trim().Split('\n');
            Assert.Equal(3, lignes.Length);
            Assert.Contains("terminée : badge B2", lignes[1]);
            Assert.DoesNotContain("couleur", lignes[2]);
            Assert.True(_controler.isSameBadge("B3"));
        }

        [Fact]
        public void CarteFermee_PeriphNotConnected()
        {
            // Dispose closes the board, so it no longer reports as attached and a new session is
            // refused.
            _controler.Dispose();

            Assert.False(_controler.modulePhidgetIsConnected());
            AccesException ex = Assert.Throws<AccesException>(() => _controler.newBadge("B1", 5, false));
            Assert.Equal(codeAcces.PeriphNotConnected, ex.code);
        }
    }
}
