/*
 * Checks how PrinterFields turns the ticket mask into a printed ticket: loadMaskFromFile reads the
 * mask lines, and replaceFields fills them from a CheckAccesInfos. Resultat builds that object
 * with fixed person and balance data and varies only the meal price and credit.
 */
using System.IO;
using DMI;
using MIVENIX;
using Xunit;

namespace Tests
{
    public class PrinterFieldsTests
    {
        static CheckAccesInfos Resultat(decimal montantRepas, decimal? creditRepas)
        {
            CheckAccesInfos ca = new CheckAccesInfos();
            ca.individu = new Individu();
            ca.individu.NomPrenom = "DUPONT Jean";
            ca.individu.Badge = "12345";
            ca.individu.divisionDes = "Compta";
            ca.soldeService = 150m;
            ca.montantRepas = montantRepas;
            ca.creditRepas = creditRepas;
            return ca;
        }

        [Fact]
        public void LeMasqueLivreDonneLeTicket()
        {
            string[] mask;
            // Ouvert en lecture seule ailleurs, le masque se lit quand même
            using (new FileStream(DMIFileNameFunctions.AddToApplicationPath("mask.ini"), FileMode.Open, FileAccess.Read, FileShare.Read))
                mask = PrinterFields.loadMaskFromFile();
            string[] ticket = PrinterFields.replaceFields(mask, Resultat(4.5m, 8m));

            // Replacement works line for line, and no '<' may remain, so every placeholder in the
            // shipped mask must be filled.
            Assert.Equal(mask.Length, ticket.Length);
            Assert.DoesNotContain(ticket, l => l.Contains("<"));
            Assert.Contains("DUPONT Jean", ticket);
            Assert.Contains("Badge : 12345", ticket);
            Assert.Contains("Compta", ticket);
            // Amounts are written with a comma and two decimals: 150m gives 150,00 and 4.5m gives
            // 4,50.
            Assert.Contains("Solde : 150,00 E", ticket);
            Assert.Contains("Tarif : 4,50 E", ticket);
            Assert.Contains("Credit repas : 8,00", ticket);
        }

        [Fact]
        public void SansTarifNiCredit()
        {
            string[] ticket = PrinterFields.replaceFields(PrinterFields.loadMaskFromFile(), Resultat(0m, null));

            // A zero price leaves nothing after the Tarif colon, and a null credit prints non
            // defini in place of a number.
            Assert.Contains("Tarif : ", ticket);
            Assert.Contains("Credit repas : non defini", ticket);
        }
    }
}
