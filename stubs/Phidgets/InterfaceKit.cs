// Stand-in for the Phidget I/O board and its library, a device that is not rebuilt here: it is
// attached once opened, keeps its relay outputs, and has the input-change event, which no board
// raises here. Only what PhotocopieControl calls.
using System;

namespace Phidgets
{
    public class InputChangeEventArgs : EventArgs
    {
        public int Index;
        public bool Value;
    }

    public delegate void InputChangeEventHandler(object sender, InputChangeEventArgs e);

    public class InterfaceKit
    {
        private bool _attached = false;

        /// <summary>
        /// Sorties relais de la carte
        /// </summary>
        public bool[] outputs = new bool[8];

        /// <summary>
        /// Changement d'une entrée de la carte
        /// </summary>
        public event InputChangeEventHandler InputChange;

        public bool Attached { get { return _attached; } }

        public void open() { _attached = true; }

        public void close() { _attached = false; }
    }
}
