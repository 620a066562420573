/*
 * Wraps a MIVENIX photocopie control for the touch panel. The constructor builds the control from
 * the given parameters and subscribes to its ended, newPhoto and newMsg events. Callers authorise
 * a badge through newBadge or autoriseIndividu; each first ends the current session by calling
 * reset and then interdit. Photo and end events are passed on to photocopieEvent with this
 * controller as sender, and log messages go to the DMI console.
 */
using System.Windows;

using MIVENIX;

namespace TouchPanel
{
    public class PhotocopieControler
    {


        #region declarations



        /// <summary>
        /// Public delegate field rather than an event, so outside code can assign it and replace
        /// every other subscriber.
        /// </summary>
        public MIVENIX.PhotocopieEventHandler photocopieEvent;



        private MIVENIX.PhotocopieControl _photocopieControl = null;

        private MIVENIX.PhotocopieParams _photocopieParams = null;

        private int _currentIndividu;

        private int _currentReaderID;

        private string _currentBadge;


        #endregion




        #region construction



        public PhotocopieControler(MIVENIX.PhotocopieParams v_photocopieParams)
        {
            _photocopieParams = v_photocopieParams;

            _photocopieControl = new MIVENIX.PhotocopieControl(v_photocopieParams);

            _photocopieControl.ended += new PhotocopieEventHandler(this._photocopie_ended);
            _photocopieControl.newPhoto += new PhotocopieEventHandler(this._photocopie_newPhoto);
            _photocopieControl.newMsg += new System.EventHandler<DMI.MsgEventArgs>(this.displayLog);
        }


        public void Dispose()
        {
            // Any exception thrown while disposing the control is swallowed.
            try
            {
                _photocopieControl.Dispose();
            }
            catch { }
        }


        public void endSession()
        {
            _photocopieControl.reset();
            _photocopieControl.interdit();

        }


        #endregion


        #region public



        public bool modulePhidgetIsConnected()
        {
            // Returns false instead of throwing when the control is null.
            return (_photocopieControl != null && _photocopieControl.modulePhidgetIsConnected());
        }


        public void newBadge(string v_badge, int v_maxPhoto, bool v_isCouleur)
        {
            // Compared before endSession runs, so the check sees the badge of the session being
            // closed. The session ends either way, and a repeated badge is not authorised again,
            // so presenting the same badge twice only closes its session.
            bool newautoriseNeeded = !(_photocopieControl.isSameBadge(v_badge));

            this.endSession();

            if(newautoriseNeeded)
            {
                try
                {
                    _photocopieControl.autorise(v_badge, v_isCouleur, v_maxPhoto);
                }
                catch
                {
                    // Every failure, whatever its cause, becomes PeriphNotConnected, and the
                    // original exception is dropped.
                    throw new AccesException(codeAcces.PeriphNotConnected);
                }
            }
        }


        public bool isSameBadge(string v_badge) { return _photocopieControl.isSameBadge(v_badge); }


        public void autoriseIndividu(int v_Individu, string v_badge, int v_maxPhoto, int v_readerID)
        {
            this.endSession();

            this._currentIndividu = v_Individu;

            this._currentReaderID = v_readerID;

            this._currentBadge = v_badge;

            try
            {
               // Colour depends on the reader. With readerIDCouleur set to 3, reader 3 authorises
               // colour copies and any other reader gets black and white.
               _photocopieControl.autorise(v_badge, this.isCouleur(v_readerID), v_maxPhoto);
            }
            catch
            {
               throw new AccesException(codeAcces.PeriphNotConnected);
            }
        }


        public bool isCouleur(int readerID)
        {
            // With no parameters, colour is never chosen.
            return (_photocopieParams != null && _photocopieParams.readerIDCouleur == readerID);
        }


        public int countPhoto
        {
            get
            {
                return _photocopieControl.count;
            }
        }

        public void test_AddPhoto()
        {
            this._photocopieControl.testAddPhoto();
        }

        public PhotocopieEventArgs getPhotocopieInfos()
        {
            // Uses EventType.none, so the result is a snapshot of maxPage, count and badge rather
            // than a real event.
            return new PhotocopieEventArgs(PhotocopieEventArgs.EventType.none, _photocopieControl.maxPage, _photocopieControl.count, _photocopieControl.badge);
        }


        #endregion



        #region evenements



        private void _photocopie_newPhoto(object sender, MIVENIX.PhotocopieEventArgs e)
        {
            if (photocopieEvent != null)
            {
                photocopieEvent(this, e);
            }
        }


        private void _photocopie_ended(object sender, MIVENIX.PhotocopieEventArgs e)
        {
            // The session is closed before subscribers are told, so they already see the reset
            // state.
            this.endSession();

            if (photocopieEvent != null)
            {
                photocopieEvent(this, e);
            }
        }


        protected void displayLog(object sender, DMI.MsgEventArgs e)
        {
            DMI.DMIConsoleCE.addLine(e.msg);//ecrire

        }



        #endregion


    }
}
