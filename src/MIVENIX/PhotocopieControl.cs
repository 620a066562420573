using System;
using DMI;
using Phidgets;

namespace MIVENIX
{
    /// <summary>
    /// Réglages de la photocopie
    /// </summary>
    public class PhotocopieParams
    {
        /// <summary>
        /// Lecteur qui donne droit à la couleur
        /// </summary>
        public int readerIDCouleur;
    }

    public delegate void PhotocopieEventHandler(object sender, PhotocopieEventArgs e);

    public class PhotocopieEventArgs : EventArgs
    {
        public enum EventType { none, newPhoto, ended }

        public EventType type;
        public int maxPage;
        public int count;
        public string badge;

        public PhotocopieEventArgs(EventType v_type, int v_maxPage, int v_count, string v_badge)
        {
            type = v_type;
            maxPage = v_maxPage;
            count = v_count;
            badge = v_badge;
        }
    }

    /// <summary>
    /// Pilote le photocopieur par la carte Phidget : un relais autorise le noir et blanc, un autre
    /// la couleur, et une entrée reçoit une impulsion à chaque copie.
    /// </summary>
    public class PhotocopieControl
    {
        private const int RELAIS_NB = 0;
        private const int RELAIS_COULEUR = 1;
        private const int ENTREE_COPIE = 0;

        public event PhotocopieEventHandler newPhoto;
        public event PhotocopieEventHandler ended;
        public event EventHandler<MsgEventArgs> newMsg;

        private InterfaceKit _interfaceKit;
        private int _count = 0;
        private int _maxPage = 0;
        private string _badge = "";

        public PhotocopieControl(PhotocopieParams v_photocopieParams)
        {
            _interfaceKit = new InterfaceKit();
            _interfaceKit.InputChange += new InputChangeEventHandler(this._interfaceKit_InputChange);
            _interfaceKit.open();
        }

        public int count { get { return _count; } }
        public int maxPage { get { return _maxPage; } }
        public string badge { get { return _badge; } }

        public bool modulePhidgetIsConnected() { return _interfaceKit.Attached; }

        public bool isSameBadge(string v_badge) { return _badge == v_badge; }

        /// <summary>
        /// Une session est ouverte tant qu'un relais autorise le photocopieur
        /// </summary>
        private bool isAutorise()
        {
            return _interfaceKit.outputs[RELAIS_NB] || _interfaceKit.outputs[RELAIS_COULEUR];
        }

        public void autorise(string v_badge, bool v_couleur, int v_maxPage)
        {
            if (!modulePhidgetIsConnected())
                throw new AccesException(codeAcces.PeriphNotConnected);

            _badge = v_badge;
            _maxPage = v_maxPage;
            _count = 0;
            _interfaceKit.outputs[v_couleur ? RELAIS_COULEUR : RELAIS_NB] = true;
            sendMsg("Photocopie autorisée : badge " + v_badge + ", " + v_maxPage.ToString() + " copies" + (v_couleur ? " couleur" : ""));
        }

        public void interdit()
        {
            _interfaceKit.outputs[RELAIS_NB] = false;
            _interfaceKit.outputs[RELAIS_COULEUR] = false;
        }

        /// <summary>
        /// Oublie la session ; celle d'un badge est annoncée terminée
        /// </summary>
        public void reset()
        {
            if (_badge != "")
                sendMsg("Photocopie terminée : badge " + _badge + ", " + _count.ToString() + " copies");
            _count = 0;
            _maxPage = 0;
            _badge = "";
        }

        /// <summary>
        /// Une copie, comme si la carte l'avait comptée
        /// </summary>
        public void testAddPhoto() { addPhoto(); }

        public void Dispose()
        {
            interdit();
            _interfaceKit.close();
        }

        private void _interfaceKit_InputChange(object sender, InputChangeEventArgs e)
        {
            if (e.Index == ENTREE_COPIE && e.Value)
                addPhoto();
        }

        /// <summary>
        /// Compte une copie de la session ouverte ; au maximum, le photocopieur est coupé.
        /// </summary>
        private void addPhoto()
        {
            if (!isAutorise())
                return;

            _count++;
            if (newPhoto != null)
                newPhoto(this, new PhotocopieEventArgs(PhotocopieEventArgs.EventType.newPhoto, _maxPage, _count, _badge));

            if (_count >= _maxPage)
            {
                interdit();
                if (ended != null)
                    ended(this, new PhotocopieEventArgs(PhotocopieEventArgs.EventType.ended, _maxPage, _count, _badge));
            }
        }

        private void sendMsg(string msg)
        {
            if (newMsg != null)
                newMsg(this, new MsgEventArgs(msg));
        }
    }
}
