using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Quatevia.Lotas.Tests
{
    /// <summary>
    /// Fait tourner les actions des tests sur un seul fil d'interface, qui a sa boucle de messages (Mono en a besoin,
    /// pour le presse-papier notamment), et ferme les fenêtres modales qu'elles ouvrent, dont on garde les textes.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Created on first use, so every test shares this single interface thread.
        /// </summary>
        private static readonly Control Fil = Demarrer();

        private static Control Demarrer()
        {
            Control fil = null;
            ManualResetEvent pret = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                fil = new Control();
                // Creates the handle on the new thread, which is what Invoke runs on.
                fil.CreateControl();
                pret.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Invoke needs the handle created, so wait until the thread has set it.
            pret.WaitOne();
            return fil;
        }

        internal static List<string> Executer(Action action)
        {
            List<string> textes = new List<string>();
            Exception erreur = null;
            Fil.Invoke((Action)(() =>
            {
                // Ticks only while this thread pumps messages, such as inside the modal loop of a
                // dialog the action opens.
                System.Windows.Forms.Timer minuterie = new System.Windows.Forms.Timer { Interval = 200 };
                minuterie.Tick += (s, e) =>
                {
                    // Copied first because Close removes forms from OpenForms.
                    foreach (Form dialogue in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Le texte d'une boîte de message de Mono est dans un champ de la fenêtre, pas dans un contrôle.
                        textes.Add(string.Join(" ", new[] { dialogue.Text }.Concat(Textes(dialogue)).Concat(dialogue.GetType()
                            .GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(c => c.FieldType == typeof(string)).Select(c => (string)c.GetValue(dialogue)))));
                        dialogue.Close();
                    }
                };
                minuterie.Start();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    erreur = ex;
                }
                finally
                {
                    // Disposed so it cannot close dialogs opened by a later action.
                    minuterie.Dispose();
                }
            }));
            if (erreur != null)
            {
                // Rethrows on the calling thread, keeping the original stack trace.
                ExceptionDispatchInfo.Capture(erreur).Throw();
            }
            return textes;
        }

        private static IEnumerable<string> Textes(Control controle)
        {
            return controle.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(Textes(c)));
        }
    }
}
