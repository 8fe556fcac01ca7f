using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MelroVo {
    // Each test loads the add-in into the stand-in Outlook as Outlook does, clicks its menu item and answers the
    // dialogs that the add-in opens, in turn, as a user would.
    public class ImportTests {

        static Outlook.Application Start(ThisAddIn addIn) {
            Outlook.Application outlook = new Outlook.Application();
            Answering(() => outlook.LoadAddIn(addIn));
            return outlook;
        }

        static Office.CommandBarPopup Tools(Outlook.Application outlook) {
            return outlook.ActiveExplorer().CommandBars.ActiveMenuBar.Controls.Cast<Office.CommandBarControl>().OfType<Office.CommandBarPopup>().Single(c => c.Caption == "&Tools");
        }

        // Runs the action while a timer answers each dialog that it opens with the next answer; one too many is closed
        static void Answering(Action action, params Action<Form>[] answers) {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<Form> answered = new List<Form>();
            using (Timer timer = new Timer { Interval = 100 }) {
                timer.Tick += (s, e) => {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !answered.Contains(f));
                    if (dialog != null) {
                        answered.Add(dialog);
                        (queue.Count > 0 ? queue.Dequeue() : f => f.Close())(dialog);
                    }
                };
                timer.Start();
                action();
            }
            Assert.Equal(answers.Length, answered.Count);
        }

        // Clicks Tools > Import Solbetro Contacts
        static void Click(Outlook.Application outlook, params Action<Form>[] answers) {
            Office.CommandBarButton button = Tools(outlook).Controls.Cast<Office.CommandBarControl>().OfType<Office.CommandBarButton>().Single(c => c.Caption == "Import Solbetro Contacts");
            Answering(button.Execute, answers);
        }

        static void Press(Form dialog, string button) {
            dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        static Outlook.Folder[] Subfolders(Outlook.Application outlook) {
            return outlook.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Folders.Cast<Outlook.Folder>().ToArray();
        }

        [Fact]
        public void LoadPutsTheMenuItemIntoToolsOnceAndUnloads() {
            ThisAddIn addIn = new ThisAddIn();
            Outlook.Application outlook = Start(addIn);
            Answering(() => outlook.LoadAddIn(new ThisAddIn()));
            Assert.Equal(new[] { "Import Solbetro Contacts" }, Tools(outlook).Controls.Cast<Office.CommandBarControl>().Select(c => c.Caption));

            // the click opens the file dialog; Cancel imports nothing
            Click(outlook, dialog => Press(dialog, "Cancel"));
            Assert.Empty(Subfolders(outlook));

            bool shutdown = false;
            addIn.Shutdown += (s, e) => shutdown = true;
            outlook.Quit();
            Assert.True(shutdown);
        }
    }
}
