/*
 * Drives the badge-confirmation and value-entry dialogs the way a user or reader would: by
 * clicking keypad buttons, by feeding keystrokes through OnKeyPress, or by setting
 * WaitNewBadge.newBadge as a badge source. Each test hands Pendant the call that opens a dialog
 * and an action run on the open form. It then checks the returned DialogResult and any shared
 * static state the dialog touched.
 */
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MIVENIX;
using TouchPanel;
using Xunit;
using static Tests.Fenetres;

namespace Tests
{
    public class ConfirmBadgeFormTests
    {
        static void Tape(Form f, string touches)
        {
            Control pave = Controle(f, "panelButtonsNumBadge");
            // Each character must match the text of exactly one button in panelButtonsNumBadge,
            // because Single throws if a digit has no button or more than one.
            foreach (char c in touches)
                pave.Controls.OfType<Button>().Single(b => b.Text == c.ToString()).PerformClick();
        }

        static void Lecteur(Form f, string caracteres)
        {
            // OnKeyPress is protected, so reflection is used to raise the form's key handler from
            // outside; each character becomes its own KeyPressEventArgs, sent in order.
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in caracteres)
                onKeyPress.Invoke(f, new object[] { new KeyPressEventArgs(c) });
        }

        [Fact]
        public void Pave_leBonCodeConfirme()
        {
            Assert.Equal(DialogResult.OK, Pendant<ConfirmBadgeForm, DialogResult>(() => ConfirmBadgeForm.confirm("1234"), f => Tape(f, "1234")));
            // With no argument, confirm accepts the configured jokerBadge, and the next test shows
            // this by changing it.
            Assert.Equal(DialogResult.OK, Pendant<ConfirmBadgeForm, DialogResult>(() => ConfirmBadgeForm.confirm(), f => Tape(f, "314159")));
        }

        [Fact]
        public void CodeMaitreDesReglages_apresUnMauvaisCodeValide()
        {
            // jokerBadge is shared static config, so the finally block puts it back for the other
            // tests.
            TouchPanelCongig.config.jokerBadge = "2718";
            try
            {
                Assert.Equal(DialogResult.OK, Pendant<ConfirmBadgeForm, DialogResult>(() => ConfirmBadgeForm.confirm(), f =>
                {
                    Tape(f, "314159");
                    ((Button)Controle(f, "buttonValider")).PerformClick();
                    // A rejected code leaves the form open with no result and clears the typed
                    // digits.
                    Assert.Equal(DialogResult.None, f.DialogResult);
                    Assert.Equal("", Controle(f, "labelNum").Text);
                    Tape(f, "2718");
                }));
            }
            finally
            {
                TouchPanelCongig.config.jokerBadge = "314159";
            }
        }

        [Fact]
        public void Annuler_laFenetreFermeeNePrendPlusDeBadge()
        {
            Assert.Equal(DialogResult.Cancel, Pendant<ConfirmBadgeForm, DialogResult>(() => ConfirmBadgeForm.confirm("1234"), f => ((Button)Controle(f, "buttonCancel")).PerformClick()));
            // After Cancel, a badge posted to WaitNewBadge must still be there 600 ms later, which
            // shows the closed form has stopped taking badges.
            WaitNewBadge.newBadge = "0000";
            Thread.Sleep(600);
            Assert.Equal("0000", WaitNewBadge.newBadge);
        }

        [Fact]
        public void WaitNewBadge_mauvaisBadgePuisLeBon()
        {
            Assert.Equal(DialogResult.OK, Pendant<ConfirmBadgeForm, DialogResult>(() => ConfirmBadgeForm.confirm(new[] { "1111", "5678" }), f =>
            {
                WaitNewBadge.newBadge = "0000";
                // The 2200 ms wait lets the form see 0000 and reject it while staying open; 5678,
                // one of the two accepted badges, then closes it with OK.
                Thread.Sleep(2200);
                Assert.Equal(DialogResult.None, f.DialogResult);
                WaitNewBadge.newBadge = "5678";
            }));
        }

        [Fact]
        public void LecteurClavier_mauvaisBadgePuisLeBon()
        {
            Stopwatch sw = Stopwatch.StartNew();
            DialogResult r = Pendant<ConfirmBadgeForm, DialogResult>(() => ConfirmBadgeForm.confirm("AB12"), f =>
            {
                Lecteur(f, ";9999?");
                Assert.True(f.Visible);
                Assert.Equal(DialogResult.None, f.DialogResult);
                Lecteur(f, ";AB12\r");
            });

            Assert.Equal(DialogResult.OK, r);
            // The stopwatch spans the whole exchange, so OK must arrive at least 1500 ms after the
            // form opened even though both reads are sent at once.
            Assert.True(sw.ElapsedMilliseconds >= 1500);
        }

        [Fact]
        public void GetValue_changeLaValeurSeulementSurOK()
        {
            string valeur = "1";
            bool option = false;
            Pendant<GetValueForm, DialogResult>(() => GetValueForm.getValue(ref valeur, "Badge", ref option, "Option"), f =>
            {
                Controle(f, "textBoxValue").Text = "4321";
                ((CheckBox)Controle(f, "checkBoxOption")).Checked = true;
                ((Button)Controle(f, "buttonValider")).PerformClick();
            });
            // OK copies the edited text and checkbox state back through the ref parameters.
            Assert.Equal("4321", valeur);
            Assert.True(option);

            DialogResult r = Pendant<GetValueForm, DialogResult>(() => GetValueForm.getValue(ref valeur, "Badge", ref option, "Option"), f =>
            {
                Controle(f, "textBoxValue").Text = "9";
                ((CheckBox)Controle(f, "checkBoxOption")).Checked = false;
                ((Button)Controle(f, "buttonCancel")).PerformClick();
            });
            // Cancel leaves both ref values as the first dialog stored them, even though the
            // controls were changed.
            Assert.Equal(DialogResult.Cancel, r);
            Assert.Equal("4321", valeur);
            Assert.True(option);
        }
    }
}
