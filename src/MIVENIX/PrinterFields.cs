/*
 * Builds printable lines by filling the placeholders in a text mask with one access check's
 * person, balance and meal amounts, and reads that mask from mask.ini in the application path.
 * replaceFields takes a mask such as the one loadMaskFromFile returns.
 */
using System;
using System.IO;
using MIVENIX;
using DMI;

namespace MIVENIX
{
    public class PrinterFields
    {
        public static string[] replaceFields(string[] mask,CheckAccesInfos ca)
        {
            // The output has one line per mask line in the same order. A line with no placeholders
            // comes back unchanged.
            string[] output=new string[mask.Length];

            for(int x=0;x<mask.Length;x++)
            {

                string ligne = mask[x];
	            // The time is read again for each line, so lines filled across a minute change can
	            // show different times.
	            ligne = ligne.Replace ("<date>", DateTime.Now.ToString ("dd/MM/yy HH:mm"));
                ligne = ligne.Replace ("<nomprenom>", ca.individu.NomPrenom);
                ligne = ligne.Replace ("<badge>", ca.individu.Badge);
                ligne = ligne.Replace("<division>", ca.individu.divisionDes);
                // <regime> is always replaced with nothing.
                ligne = ligne.Replace("<regime>", "");
                ligne = ligne.Replace("<solde>", DMIConvert.currencyToString (ca.soldeService) + " E");

                // A zero meal amount blanks <tarif> rather than printing 0.
                if (ca.montantRepas != 0)
                {
                    ligne = ligne.Replace ("<tarif>", DMIConvert.currencyToString (ca.montantRepas) + " E");
                }
                else
                {
                    ligne = ligne.Replace ("<tarif>", "");
                }

                if (ca.creditRepasExists ())
                {
                    ligne = ligne.Replace ("<credit_repas>", DMIConvert.currencyToString ((decimal)ca.creditRepas));
                }
                else
                {
                    ligne = ligne.Replace ("<credit_repas>", "non defini");
                }
                output[x]=ligne;
            }
            return output;
        }



		public static string[] loadMaskFromFile()
		{
			string path=DMIFileNameFunctions.AddToApplicationPath("mask.ini");
			// The file is read twice: once to count its lines and size the array, then again to
			// fill it. A missing file throws from this constructor, and an empty file gives an
			// empty array.
			FileStream fs = new FileStream (path, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(fs);

			int nbLines=0;
			try 
			{
				while(sr.ReadLine() != null)
				{
					nbLines++;
				}
			} 
			finally 
			{
				sr.Close ();
			}

			string[] output=new string[nbLines];
			int actual=0;

			fs = new FileStream (path, FileMode.Open, FileAccess.Read);
			sr = new StreamReader(fs);
			try 
			{
				string ligne;

				while((ligne=sr.ReadLine())!=null)
				{
					output[actual++]=ligne;
				}
			} 
			finally 
			{
				sr.Close ();
			}
			return output;
		}

    }
}
