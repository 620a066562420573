using System;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives a modal dialog from its own message loop: once a form of type T shows, the action
    /// runs on the UI thread; a failure in it closes the form and is thrown again afterwards.
    /// </summary>
    static class Fenetres
    {
        public static R Pendant<T, R>(Func<R> dialogue, Action<T> action) where T : Form
        {
            Exception erreur = null;
            Timer timer = new Timer();
            timer.Interval = 400;
            timer.Tick += delegate
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (f == null || !f.Visible)
                    return;
                timer.Stop();
                try { action(f); }
                catch (Exception e) { erreur = e; f.Close(); }
            };
            timer.Start();
            R r = dialogue();
            timer.Dispose();
            if (erreur != null)
                throw new Exception("Dans la fenêtre : " + erreur.Message, erreur);
            return r;
        }

        public static Control Controle(Form f, string nom) { return f.Controls.Find(nom, true)[0]; }
    }
}
