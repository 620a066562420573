using System;
using System.Windows.Forms;
using MIVENIX;
using TouchPanel;

namespace Example
{
    /// <summary>
    /// Demande un numéro de badge, affiche le résultat du contrôle, puis écrit le ticket.
    /// </summary>
    static class Example
    {
        [STAThread]
        static void Main()
        {
            string badge = "";
            if (GetValueForm.getValue(ref badge, "Numéro de badge") != DialogResult.OK)
                return;

            CheckAccesInfos ca = new CheckAccesInfos();
            ca.codeRetour = CheckAccesInfos.CodeRetourEnum.AccesAutorise;
            ca.individu = new Individu();
            ca.individu.NomPrenom = "DUPONT Jean";
            ca.individu.Badge = badge;
            ca.individu.divisionDes = "Comptabilité";
            ca.soldeService = 150m;
            ca.montantRepas = 4.5m;
            ca.creditRepas = 8m;

            // Un accès autorisé se ferme seul après 1,2 s
            CheckAccesResultForm.DisplayResult(ca);

            foreach (string ligne in PrinterFields.replaceFields(PrinterFields.loadMaskFromFile(), ca))
                Console.WriteLine(ligne);
        }
    }
}
