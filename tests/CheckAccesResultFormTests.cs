/*
 * UI tests of the result dialog that CheckAccesResultForm.DisplayResult opens. Each test builds a
 * result with Resultat and opens the dialog through Fenetres.Pendant, which runs a check on the
 * form once it is visible. The test then asserts the boolean the dialog returns. An allowed access
 * closes itself after about 1.2 s and returns false. The force-refusal button returns true and the
 * close button returns false. Other tests compare the labels with DisplayClass and check that
 * activating the form again keeps the photo.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MIVENIX;
using TouchPanel;
using Xunit;
using static Tests.Fenetres;

namespace Tests
{
    public class CheckAccesResultFormTests
    {
        static CheckAccesInfos Resultat(CheckAccesInfos.CodeRetourEnum code, Image photo)
        {
            CheckAccesInfos ca = new CheckAccesInfos();
            ca.codeRetour = code;
            ca.individu = new Individu();
            ca.individu.NomPrenom = "DUPONT Jean";
            ca.individu.Badge = "12345";
            ca.individu.divisionDes = "Compta";
            ca.individu.photo = photo;
            ca.soldeService = 150m;
            ca.creditRepas = 8m;
            return ca;
        }

        /// <summary>
        /// Blocks until the dialog closes; the action runs inside the dialog's message loop, so a
        /// failed assertion there closes the form and is thrown again after DisplayResult returns.
        /// </summary>
        static bool Affiche(CheckAccesInfos ca, Action<Form> action)
        {
            return Pendant<CheckAccesResultForm, bool>(() => CheckAccesResultForm.DisplayResult(ca), action);
        }

        [Fact]
        public void AccesAutorise_seFermeSeulEtDonneFalse()
        {
            // dupliqueurAffichage is a static setting shared with every other test, hence the
            // reset in finally.
            MIVENIX.TouchPanelCongig.config.dupliqueurAffichage = true;
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                bool force = Affiche(Resultat(CheckAccesInfos.CodeRetourEnum.AccesAutorise, null), f =>
                {
                    Assert.True(Controle(f, "pictureBoxOK").Visible);
                    // With dupliqueurAffichage on, an allowed access is expected to show the OK
                    // icon on a gray main-message background, with no force-refusal button.
                    Assert.Equal(Color.Gray, Controle(f, "labelAccessMainMsg").BackColor);
                    Assert.False(Controle(f, "buttonForcerRefus").Visible);
                });

                Assert.False(force);
                // The lower bound shows the dialog stayed up for its 1.2 s delay instead of
                // closing at once; the upper bound leaves room for the 400 ms polling in Pendant.
                Assert.InRange(sw.ElapsedMilliseconds, 1100, 5000);
            }
            finally { MIVENIX.TouchPanelCongig.config.dupliqueurAffichage = false; }
        }

        [Fact]
        public void AccesRefuse_forcerRefusDonneTrue()
        {
            bool force = Affiche(Resultat(CheckAccesInfos.CodeRetourEnum.AccesRefuse, null),
                                 f => ((Button)Controle(f, "buttonForcerRefus")).PerformClick());
            Assert.True(force);
        }

        [Fact]
        public void AccesRefuse_fermerDonneFalse()
        {
            // DroitsEpuises is used here, so a refused code other than AccesRefuse is also checked
            // to close with false.
            bool force = Affiche(Resultat(CheckAccesInfos.CodeRetourEnum.DroitsEpuises, null),
                                 f => ((Button)Controle(f, "buttonClose")).PerformClick());
            Assert.False(force);
        }

        [Fact]
        public void LesLibellesMontrentDisplayClass()
        {
            CheckAccesInfos ca = Resultat(CheckAccesInfos.CodeRetourEnum.DroitsEpuises, null);
            Affiche(ca, f =>
            {
                Assert.Equal("DUPONT Jean", Controle(f, "labelNomPrenom").Text);
                Assert.Equal("Compta", Controle(f, "labelDivision").Text);
                // 150m is formatted the French way with two decimals, while the 8m credit prints
                // with none.
                Assert.Equal("Solde : 150,00 euros", Controle(f, "labelSolde").Text);
                Assert.Equal("Crédit repas : 8", Controle(f, "labelCredit").Text);
                Assert.Equal("12345", Controle(f, "labelBadge").Text);
                Assert.Equal("Passage refusé", Controle(f, "labelAccessMainMsg").Text);
                Assert.Equal("Droits épuisés", Controle(f, "labelAccesMsg").Text);
                Assert.Equal(Color.Red, Controle(f, "labelAccesMsg").ForeColor);
                // This result has no photo, so the photo panel is expected to be hidden.
                Assert.False(Controle(f, "panelPhoto").Visible);
                // Closed here so that the modal DisplayResult returns and the test can go on.
                f.Close();
            });

            // Without a holder, every holder string stays empty and DroitsEpuises still maps to
            // the error type.
            ca.individu = null;
            DisplayClass d = DisplayClass.DisplayCheckAccesResult(ca);
            Assert.Equal("", d.nomprenom + d.division + d.solde + d.credit + d.badge);
            Assert.Equal(DisplayClass.MessageType.checkAccesResultError, d.messageType);
        }

        [Fact]
        public void ActiveDeNouveau_laPhotoResteAffichee()
        {
            Bitmap photo = new Bitmap(20, 20);
            Affiche(Resultat(CheckAccesInfos.CodeRetourEnum.AccesRefuse, photo), f =>
            {
                // OnActivated is protected, so reflection calls it to activate the form again; the
                // same Bitmap must stay on the picture box and still be usable, since reading
                // Width on a disposed Bitmap throws.
                typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { EventArgs.Empty });
                Assert.Same(photo, ((PictureBox)Controle(f, "pictureBox")).Image);
                Assert.Equal(20, photo.Width);
                f.Close();
            });
        }
    }
}
