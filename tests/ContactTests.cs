/*
 * Tests the contact manager that the fax page's To edit button opens. Each test writes an address
 * book of FullName;BusinessFax;HomeFax;OtherFax lines, points VELROVIA_OUTLOOK_CONTACTS at it and
 * registers reactions to the ContactManagerView through Ui.When before clicking the edit button.
 * It then checks the recipient text box, the order of the listed contacts or the saved
 * contacts.xml. The first and third tests answer Yes to a dialog before the click, while the
 * second starts the import with _importButton.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelroVia.FaxOut.ContactManager;
using Xunit;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// The contact manager behind "To...", and the import from the address book stand-in.
    /// </summary>
    public class ContactTests
    {
        /// <summary>
        /// The contacts.xml path that AppDataHelper gives. The first test reads it to see what OK
        /// saved, and the second writes it first to seed contacts that already exist.
        /// </summary>
        private static string ContactsXml { get { return new VelroVia.Util.AppDataHelper().GetUserSettingsPath("contacts.xml"); } }

        private static void AddressBook(string home, string lines)
        {
            string path = Path.Combine(home, "outlook.txt");
            File.WriteAllText(path, lines);
            Environment.SetEnvironmentVariable("VELROVIA_OUTLOOK_CONTACTS", path);
        }

        /// <summary>
        /// Each row of _contactsListView as its first two columns joined by a space, such as "Ann
        /// Able 0215550199"; Choose compares only the count, while the second test compares the
        /// exact order.
        /// </summary>
        private static string[] Listed(ContactManagerView view)
        {
            return Ui.Find<ListView>(view, "_contactsListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text).ToArray();
        }

        /// <summary>
        /// Once the manager lists <paramref name="count"/> contacts and no import runs: chooses the
        /// first <paramref name="chosen"/> of them and presses <paramref name="button"/>.
        /// </summary>
        private static void Choose(int count, int chosen, string button, Action<ContactManagerView> check = null)
        {
            // Starts only when the list has exactly count rows and no ProgressView form is open,
            // so the selection is never made while an import window is still up.
            Ui.When<ContactManagerView>(v => Listed(v).Length == count && !Application.OpenForms.OfType<ProgressView>().Any(), v =>
            {
                if (check != null)
                    check(v);
                ListView list = Ui.Find<ListView>(v, "_contactsListView");
                // Selects the first chosen rows, presses _toButton, and only then presses the
                // closing button named by button.
                for (int i = 0; i < chosen; i++)
                    list.Items[i].Selected = true;
                Ui.Find<Button>(v, "_toButton").PerformClick();
                Ui.Find<Button>(v, button).PerformClick();
            });
        }

        [Fact]
        public void ImportChooseTwoAndSaveThenCancelChangesNothing()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    // Three lines give three rows: Ann Able once for each of her two numbers, and
                    // Ben Bold for his other fax. Cid Null has no number and gives none.
                    AddressBook(w.Home, "Ann Able;+27 11 555 0100;021 555 0199;\nBen Bold;;;(012) 345-6789\nCid Null;;;\n");
                    Ui.AnswerDialog("Yes");
                    Choose(3, 2, "_okButton");
                    Ui.Find<Button>(w.Page("FaxPage"), "_toEditButton").PerformClick();
                    // Choosing the first two rows picks both of Ann Able's numbers, each written
                    // as "Name <number>;" with spaces removed, so "+27 11 555 0100" becomes
                    // +27115550100.
                    Assert.Equal("Ann Able <+27115550100>; Ann Able <0215550199>;", w.Control<Control>("FaxPage", "_toTextBox").Text);
                    Assert.True(w.NextEnabled);
                    string saved = File.ReadAllText(ContactsXml);
                    // The saved file also holds Ben Bold, who was not chosen, with "(012)
                    // 345-6789" stored as 0123456789: OK saves every imported contact, not only
                    // the chosen ones.
                    Assert.Contains("<Number>+27115550100</Number>", saved);
                    Assert.Contains("<Number>0123456789</Number>", saved);

                    // On the second opening, one row is chosen and the manager is cancelled, which
                    // must leave both the recipient text and contacts.xml exactly as they were.
                    Choose(3, 1, "_cancelButton");
                    Ui.Find<Button>(w.Page("FaxPage"), "_toEditButton").PerformClick();
                    Assert.Equal("Ann Able <+27115550100>; Ann Able <0215550199>;", w.Control<Control>("FaxPage", "_toTextBox").Text);
                    Assert.Equal(saved, File.ReadAllText(ContactsXml));
                }
            });
        }

        [Fact]
        public void ImportPutsImportedFirstKeepsANumberOnceAndSkipsInvalidNumbers()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    File.WriteAllText(ContactsXml, "<ContactRepositoryStub><Contact><ContactStub><Name>Old Ann</Name><Number>0215550199</Number></ContactStub>" +
                        "<ContactStub><Name>Dan</Name><Number>0311111111</Number></ContactStub></Contact></ContactRepositoryStub>");
                    // Ann Able brings the same number as the seeded Old Ann, Eve's "abc" is not a
                    // number, and Fay and Gus share 0419999999 through different fields.
                    AddressBook(w.Home, "Ann Able;0215550199;;\nEve;abc;;\nFay;0419999999;;\nGus;;0419999999;\n");
                    string[] listed = null;
                    // The seeded file lists two contacts, and the import is started from there;
                    // Choose then waits for the four rows the import leaves.
                    Ui.When<ContactManagerView>(v => Listed(v).Length == 2, v => Ui.Find<Button>(v, "_importButton").PerformClick());
                    Choose(4, 0, "_cancelButton", v => listed = Listed(v));
                    Ui.Find<Button>(w.Page("FaxPage"), "_toEditButton").PerformClick();
                    // Imported contacts come first in file order. Old Ann is gone because Ann Able
                    // brings her number, and Eve gives no row. Fay and Gus both stay though they
                    // share a number, and Dan, the remaining old contact, comes last.
                    Assert.Equal(new[] { "Ann Able 0215550199", "Fay 0419999999", "Gus 0419999999", "Dan 0311111111" }, listed);
                }
            });
        }

        [Fact]
        public void MinimalFaxPageChoosesRecipientsToo()
        {
            // Workflow switched from its CsDefaultWorkflow default to OldSystemWorkflow, under
            // which the wizard has a MinimalFaxPage whose edit button must reach the same contact
            // manager.
            using (new AppSetting("Workflow", "OldSystemWorkflow"))
            {
                Ui.Run(() =>
                {
                    using (WizardRun w = new WizardRun())
                    {
                        AddressBook(w.Home, "Ben Bold;0123456789;;\n");
                        Ui.AnswerDialog("Yes");
                        Choose(1, 1, "_okButton");
                        Ui.Find<Button>(w.Page("MinimalFaxPage"), "_toEditButton").PerformClick();
                        Assert.Equal("Ben Bold <0123456789>;", w.Control<Control>("MinimalFaxPage", "_toTextBox").Text);
                    }
                });
            }
        }
    }
}
