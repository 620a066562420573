using System;
using System.IO;
using MIVENIX;
using DMI;

namespace MIVENIX
{
    public class PrinterFields
    {
        /// <summary>
        /// Builds one output line per template line, in the same order, by substituting the
        /// placeholders; the input array is left unchanged.
        /// </summary>
        public static string[] replaceFields(string[] mask,CheckAccesInfos ca)
        {
            string[] output=new string[mask.Length];

            for(int x=0;x<mask.Length;x++)
            {

                string K = mask[x];
	            // Every placeholder is replaced on every line, so a line may hold any number of
	            // them; lines without placeholders pass through as they are.
	            K = K.Replace ("<date>", DateTime.Now.ToString ("dd/MM/yy HH:mm"));
                K = K.Replace ("<nomprenom>", ca.individu.NomPrenom);
                K = K.Replace ("<badge>", ca.individu.Badge);
                K = K.Replace("<division>", ca.individu.divisionDes);
                // This placeholder is always blanked, so it never shows on the ticket.
                K = K.Replace("<regime>", "");
                K = K.Replace("<solde>", DMIConvert.currencyToString (ca.soldeService) + " E");

                // A zero meal price prints nothing rather than "0 E".
                if (ca.montantRepas != 0)
                {
                    K = K.Replace ("<tarif>", DMIConvert.currencyToString (ca.montantRepas) + " E");
                }
                else
                {
                    K = K.Replace ("<tarif>", "");
                }

                // When no meal credit is set, the ticket shows a fixed wording instead of an
                // amount.
                if (ca.creditRepasExists ())
                {
                    K = K.Replace ("<credit_repas>", DMIConvert.currencyToString ((decimal)ca.creditRepas));
                }
                else
                {
                    K = K.Replace ("<credit_repas>", "non defini");
                }
                output[x]=K;
            }
            return output;
        }



		/// <summary>
		/// Reads mask.ini beside the executable and returns its lines in file order. It opens the
		/// file twice: the first pass counts lines to size the array, and the second fills it. An
		/// empty file gives an empty array.
		/// </summary>
		public static string[] loadMaskFromFile()
		{
			string path=DMIFileNameFunctions.AddToApplicationPath("mask.ini");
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

			// The line count from the first pass sizes the array, so the file must not gain lines
			// between the two passes.
			fs = new FileStream (path, FileMode.Open, FileAccess.Read);
			sr = new StreamReader(fs);
			try 
			{
				string L;

				while((L=sr.ReadLine())!=null)
				{
					output[actual++]=L;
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
