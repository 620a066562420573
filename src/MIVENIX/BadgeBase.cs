/*
 * Holds one badge reading: the raw text read, a site and a number, and its type and function. It
 * can be copied, saved to and loaded from a binary stream, and formatted as text for display and
 * logs. Serialize and Deserialize must be paired, because they write and read the same four values
 * in the same order with no header.
 */
using System;
using DMI;
using System.IO;

namespace MIVENIX
{
    public class BadgeBase
    {
        protected int _site = 0;
        protected int _num = 0;

        protected string _BadgeLu = "";
        protected string _BadgeDecrypt = "";

        protected BadgeFonction _Fonction = BadgeFonction.BadgeNonConnu;
        protected BadgeType _Type = BadgeType.BadgeNonConnu;

        protected bool _IsCrypted = false;

        public int num { get { return _num; } set { _num = value; } }
        public string BadgeLu { get { return _BadgeLu; } set { _BadgeLu = value; } }
        public BadgeType Type { get { return _Type; } set { _Type = value; } }
        public BadgeFonction Fonction { get { return _Fonction; } set { _Fonction = value; } }

        public BadgeBase()
            : base()
        {
        }

        public BadgeBase(string v_badgeLu, int v_num, BadgeFonction v_Fonction, BadgeType v_Type)
            : base()
        {
            _BadgeLu = v_badgeLu;
            _num = v_num;
            _Fonction = v_Fonction;
            _Type = v_Type;
        }

        /// <summary>
        /// Copies every field, including the site and decryption state that the public properties
        /// and constructors do not expose.
        /// </summary>
        public void clone(BadgeBase source)
        {
            _site = source._site;
            _num = source._num;
            _IsCrypted = source._IsCrypted;
            _Type = source._Type;
            _Fonction = source._Fonction;
            _BadgeLu = source._BadgeLu;
            _BadgeDecrypt = source._BadgeDecrypt;
        }

        /// <summary>
        /// Only the number, the read text, the type and the function are written. The site, the
        /// crypted flag and the decrypted text are not, so Deserialize leaves those three
        /// untouched.
        /// </summary>
        public void Serialize(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);

            w.Write(_num);
            w.Write(_BadgeLu);
            w.Write((int)_Type);
            w.Write((int)_Fonction);
        }

        public void Deserialize(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);

            _num = r.ReadInt32();
            _BadgeLu = r.ReadString();
            _Type = (BadgeType)r.ReadInt32();
            _Fonction = (BadgeFonction)r.ReadInt32();
        }

        /// <summary>
        /// The site is padded to 5 digits and the number to 6, then a '0' is appended. Site 12 and
        /// number 345 give "000120003450". Longer values are not cut, so the result can exceed 12
        /// characters.
        /// </summary>
        public string getBadgeNumFormatDMI() { return _site.ToString().PadLeft(5, '0') + _num.ToString().PadLeft(6, '0') + '0'; }

        public string toLogInfos()
        {
            return "Num : " + _num + " - " +
                   "Site : " + _site + " - " +
                   "Type : " + _Type + " - " +
                   "" + _Fonction;
        }
    }
}
