using System;
using System.Collections;
using System.Text;
using System.IO.Ports;

namespace TouchPanel
{
    /// <summary>
    /// Cette classe gère les commandes provenant du port série
    /// La syntaxe des commandes est : STX commande = valeur ETX
    /// On notifie les commandes dans un événement
    /// </summary>
    public class SerialCommand
    {
        private const char ETX = (char)3;
        private const char STX = (char)2;

        /// <summary>
        /// Evénement quand une commande est reçue
        /// </summary>
        public event EventSerialCommand OnCommand;
        public delegate void EventSerialCommand( Object sender, SerialCommandEventArgs e );

        public enum Command {none,badge,individu,forcerrefus,openrelay,laisserpasser};
        private Command _command;
        private String _badge;
        private long _individu;
        private byte _relayNum;

        /// <summary>
        /// Classe contenant les infos pour notifier une commande
        /// </summary>
        public class SerialCommandEventArgs : EventArgs
        {
            public SerialCommandEventArgs() {}

            public Command command;
            public long individu;
            public string badge;
            public byte relayNum;
            public int serialCommandNum;
        }

        private String _newCommand;

        protected int _comNumber;
        protected int _baudRate = 19200;
        protected SerialPort _serialPort;

        /// <summary>
        /// Constructeur avec le numéro du port COM
        /// </summary>
        /// <param name="v_comNumber">numéro du port COM</param>
        public SerialCommand( int v_comNumber)
        {
            this._comNumber = v_comNumber;
        }

        /// <summary>
        /// Décodage des messages reçus
        /// </summary>
        /// <param name="sender">ne sert pas</param>
        /// <param name="e">paramètres</param>
        protected void getdataIn( Object sender, SerialDataReceivedEventArgs e )
        {
            try
            {
                // DataReceived is raised on a worker thread and may deliver a partial frame, so
                // _newCommand keeps the bytes between calls until ETX arrives; OnCommand handlers
                // therefore run on that thread, not the UI thread.
                String buf = _serialPort.ReadExisting();
                DMI.DMIConsoleCE.addLineIfDebug2( buf);
                // Framing rule: STX starts a fresh command, ETX decodes and clears it, and any
                // other character is kept only if alphanumeric or '='; spaces, '#' and punctuation
                // are silently dropped, so "badge = 12 AB" arrives as "badge=12AB".
                foreach( Char c in buf)
                {
                    if( c == SerialCommand.STX)
                    {
                        _newCommand = "";	// on efface l'ancienne commande !
                    }
                    else if( c == SerialCommand.ETX)
                    {
                        treatCommand();
                        _newCommand = "";	// on efface l'ancienne commande !
                    }
                    else
                        if( DMI.DMIString.isAlphaNum( c)
                        || c == '=')			// syntaxe commande = valeur
                    {
                        this._newCommand += c;
                    }
                }
            }
            catch
            {
                // Any exception here or in treatCommand, including long.Parse or byte.Parse
                // overflow and exceptions thrown by an OnCommand handler, drops the partial
                // command and the rest of this read.
                this._newCommand = "";
            }
        }

        /// <summary>
        /// Décode la commande reçue et notifie quand elle est complète
        /// </summary>
        private void treatCommand()
        {
            String cmd;

            // Every field is reset, so an "openrelay" frame with no digits reports relay 0.
            _badge = "";
            _command = Command.none;
            _individu = 0;
            _relayNum = 0;
            // Only cols[1] is used, so in "a=b=c" the value is "b"; with no '=' the value stays
            // empty.
            String[] cols = _newCommand.Split( '=');		// on sépare la commande de sa valeur
            cmd= cols[0].Trim().ToLower();					// commande hors espace et caractères majuscules
            String val = String.Empty;
            if( cols.Length > 1)
            {
                val = cols[1].Trim().ToLower();				// valeur de la commande hors espace et caractères majuscules
            }
            if( cmd == "badge")
            {
                if( val != String.Empty)
                {
                    _command = Command.badge;
                    _badge = val;
                }
            }
            else if( cmd.IndexOf( "indiv") >= 0)
            {
                if( val != String.Empty)
                {
                    _command = Command.individu;
                    // Non-digits are stripped before parsing, so "id42x" gives 42; a value with no
                    // digits still raises the individu event with _individu = 0.
                    cmd = DMI.DMIString.DelNoNum( val);
                    if( cmd.Length > 0)
                    {
                        _individu = long.Parse( cmd);
                    }
                }
            }
            else if( cmd == "forcerrefus")
            {
                _command = Command.forcerrefus;
            }
            else if( cmd == "laisserpasser")
            {
                _command = Command.laisserpasser;
            }
            else if( cmd == "openrelay")
            {
                _command = Command.openrelay;
                if( val != String.Empty)
                {
                    cmd = DMI.DMIString.DelNoNum( val);
                    if( cmd.Length > 0)
                    {
                        // More than 255 after stripping, e.g. "300", makes byte.Parse throw and
                        // the frame is discarded by the catch in getdataIn.
                        _relayNum = byte.Parse( cmd);
                    }
                }
            }
            // Unknown commands, and badge or individu frames with an empty value, are dropped
            // without notice.
            if( _command != Command.none)
            {
                DoOnNewCommand();
            }
        }

        /// <summary>
        /// Numéro de la commande série
        /// </summary>
        public int serialCommandNum
        {
            get
            {
                // Returns the COM port number, so handlers can tell which link a command came
                // from.
                return _comNumber;
            }
        }


        /// <summary>
        /// Numéro du port COM
        /// </summary>
        public int comNumber
        {
            get
            {
                return _comNumber;
            }
            set
            {
                _comNumber = value;
            }
        }

        /// <summary>
        /// Vitesse en bauds du port
        /// </summary>
        public int baudRate
        {
            get
            {
                return _baudRate;
            }
            set
            {
                _baudRate = value;
            }
        }

        /// <summary>
        /// Ouverture du port
        /// </summary>
        public void open()
        {
            // getPort creates the port only once; baudRate or comNumber changes after that take
            // effect only after close(), which discards the instance.
            getPort();
            DMI.DMIConsoleCE.addLine("Ouverture port com " +this._comNumber.ToString() + " de SerialCommand");
            _serialPort.Open();
        }

        /// <summary>
        /// renvoie le port permettant d'être utilisé avec .net
        /// </summary>
        /// <returns>port</returns>
        public SerialPort getPort()
        {
            if( _serialPort == null)
            {
                // creation du port
                _serialPort = new SerialPort( "COM" + this._comNumber.ToString());
                _serialPort.BaudRate = _baudRate;
                _serialPort.DataReceived += new SerialDataReceivedEventHandler( this.getdataIn);
                _serialPort.ErrorReceived += new SerialErrorReceivedEventHandler( this.getSerialError);
            }
            return _serialPort;
        }

        /// <summary>
        /// Fermeture du port
        /// </summary>
        public void close()
        {
            if( _serialPort == null)
            {
                return;
            }
            _serialPort.Close();
            _serialPort = null;
        }

        /// <summary>
        /// Ouverture du port sans créer le port
        /// </summary>
        public void openPort()
        {
            if( _serialPort != null)
            {
                // Unlike open(), this does nothing when close() has already discarded the port.
                _serialPort.Open();
            }
        }

        /// <summary>
        /// Fermeture du port sans détruire le port
        /// </summary>
        public void closePort()
        {
            if( _serialPort != null)
            {
                _serialPort.Close();
            }
        }

        /// <summary>
        /// Gère les erreurs sur le port à la réception
        /// </summary>
        /// <param name="sender">ne sert pas</param>
        /// <param name="e">paramètres</param>
        protected void getSerialError( Object sender, SerialErrorReceivedEventArgs e)
        {
            // Both buffers are flushed and the partial frame is dropped, so any frame in progress
            // at the error is lost.
            _serialPort.DiscardInBuffer();
            _serialPort.DiscardOutBuffer();
            _command = Command.none;
            this._newCommand = "";
        }

        /// <summary>
        /// Notifie la commande reçue sur le port
        /// </summary>
        protected virtual void DoOnNewCommand()
        {
            // Copying the delegate first keeps a handler unsubscribing on another thread from
            // nulling it between the test and the call.
            EventSerialCommand onNewCommand = this.OnCommand;
            if( onNewCommand != null)
            {
                SerialCommandEventArgs e = new SerialCommandEventArgs();
                e.badge = _badge;
                e.individu = _individu;
                e.command = _command;
                e.relayNum = _relayNum;
                e.serialCommandNum = this.serialCommandNum;
                onNewCommand( this, e);
            }
        }

        public void sendCheckAccesResult( MIVENIX.CheckAccesInfos ca)
        {
            String data = "";
            // Hashtable enumeration order is unspecified, so the receiver must not rely on key
            // order in the "key=value#" list.
            Hashtable ht = new Hashtable();
            ht.Add( "code", ((int)ca.codeRetour).ToString());
            ht.Add( "codestr", DMI.DMIString.replaceAccent( MIVENIX.codeAccesStr.toString( ca.codeRetour)) );
            if( ca.individu != null)
            {
                ht.Add( "nomprenom", ca.individu.NomPrenom);
                ht.Add( "indivId", ca.individu.ID.ToString());
            }
            // The override flag is sent only for refused checks, and only if forcing is permitted.
            if( ca.codeRetour != ValueCodeAcces.VALID && ca.forceAccessAllowed)
            {
                ht.Add( "forcerRefusAllowed", "1");
            }
            foreach( DictionaryEntry de in ht)
            {
                data += de.Key + "=" + de.Value + "#";
            }
            send( data);
        }

        public void send( String data)
        {
            // The payload is not escaped; a value containing STX or ETX would break the frame on
            // the other side, and multi-byte UTF-8 characters in names reach the receiver as
            // several bytes.
            String dataToSend = STX + data + ETX;
            byte[] bytes = Encoding.UTF8.GetBytes( dataToSend);
            // Throws if called before open() or after close(), since _serialPort is null then.
            _serialPort.Write( bytes, 0, bytes.Length);
        }
    }
}
