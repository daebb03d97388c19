/*
 * xUnit tests drive Form1 and its header forms through their controls and check the header text
 * that Form1's getFromForm2 builds. They cover the ways a header is set: job and customer numbers
 * typed exactly or picked from a partial search in Form6 or Form5, customers with receivers,
 * orders looked up in the purchase or sales list, mileage checks, free-typed reception, reference
 * and location values, the UseIsl message language, and missing data files. Each test starts from
 * the settings it passes in, such as DefaultType=3.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using torneLin;
using Xunit;

namespace torneLinBatch.Tests
{
    public class HeaderTests
    {
        /// <summary>
        /// "12" is refused although job "123" exists, so the lookup matches whole numbers, not
        /// prefixes.
        /// </summary>
        [Fact]
        public void JobHeaderFindsOnlyTheExactNumberAndHandsTheJobToForm1()
        {
            using (Ui ui = new Ui("DefaultType=2"))
            {
                Form form2 = ui.Header();
                Assert.Equal("Enter Project nr.", Ui.Text(form2, "labelFrom2Type"));

                ui.Enter(form2, "textBoxForm2Info", "12");
                Assert.Equal("Project number not found!", Ui.Text(form2, "labelForm2Info1"));
                Assert.False(Ui.Find<Button>(form2, "buttonForm2Ok").Enabled);

                ui.Enter(form2, "textBoxForm2Info", "123");
                Assert.Equal("road works", Ui.Text(form2, "labelForm2Info2"));
                ui.Click(form2, "buttonForm2Ok");
                Assert.False(form2.Visible);
                // Comes from HeaderLine with the quotes stripped: number, " : ", name, then a
                // newline.
                Assert.Equal("123 : road works\n", Ui.Text(ui.form1, "labelHeader"));
            }
        }

        /// <summary>
        /// With UseKmReferenceOnJob set, the job alone does not enable OK. The mileage reading must
        /// be a number, above 0, and confirmed when over 100000. A good reading closes the form and
        /// becomes the header's reference line.
        /// </summary>
        [Fact]
        public void MileageRefusesBadReadingsAndTakesAGoodOneAsTheReference()
        {
            using (Ui ui = new Ui("UseKmReferenceOnJob=true"))
            {
                Form form2 = ui.Header();
                ui.Enter(form2, "textBoxForm2Info", "100");
                Assert.False(Ui.Find<Button>(form2, "buttonForm2Ok").Enabled);

                ui.Enter(form2, "textBoxForm2Reference", "KM");
                ui.Enter(form2, "textBoxForm2Reference", "0");
                // Refuses the confirmation asked for the 150000 reading, so that value is rejected
                // and the form stays open.
                ui.answer = DialogResult.Cancel;
                ui.Enter(form2, "textBoxForm2Reference", "150000");
                Assert.Equal(new[] { "KM : Þarf að vera tala", "0 : má ekki vera minna en 0 km", "150000 : KM er meira 100000 km viltu skrá 150000??" }, ui.messages);
                Assert.True(form2.Visible);

                ui.Enter(form2, "textBoxForm2Reference", "45000");
                Assert.False(form2.Visible);
                // The reference has no name, so HeaderLine gives just "45000\n" after the job
                // line.
                Assert.Equal("100 : vegagerð\n45000\n", Ui.Text(ui.form1, "labelHeader"));
            }
        }

        /// <summary>
        /// "xyz" finds no job and only shows a message. "Works" does find "road works", so the
        /// search ignores case.
        /// </summary>
        [Fact]
        public void PartialJobSearchListsMatchesInForm6AndLooksUpTheChoice()
        {
            using (Ui ui = new Ui())
            {
                Form form2 = ui.Header();
                Ui.Find<TextBox>(form2, "textBoxForm2Info").Text = "xyz";
                Ui.Call(form2, "ButtonSearchJob_Click", null, null);
                Assert.Equal("No job found containing : xyz", ui.messages.Single());
                ui.Open("Form2"); // as a user goes on once the box has closed

                Ui.Find<TextBox>(form2, "textBoxForm2Info").Text = "Works";
                Ui.Call(form2, "ButtonSearchJob_Click", null, null);
                Form form6 = ui.Open("Form6");
                // Form6.Choose sets only the number and foundJobsListSelected. OK is enabled after
                // Form2's activation has run the exact lookup, which is why the check waits with
                // Pump.
                ui.Choose(form6, "123 : road works");
                Assert.True(Ui.Pump(() => Ui.Find<Button>(form2, "buttonForm2Ok").Enabled));
                ui.Click(form2, "buttonForm2Ok");
                Assert.Equal("123 : road works\n", Ui.Text(ui.form1, "labelHeader"));
            }
        }

        /// <summary>
        /// Customer 200 has receivers, so Form5 lists them. Choosing one goes through
        /// Form2.getFromForm5, which hides Form2 without OK, and the header gains a receiver line
        /// after the customer line.
        /// </summary>
        [Fact]
        public void CustomerWithReceiversIsConfirmedWithTheReceiverChosenInForm5()
        {
            using (Ui ui = new Ui("DefaultType=3"))
            {
                Form form2 = ui.Header();
                Assert.Equal("Enter Customer nr.", Ui.Text(form2, "labelFrom2Type"));
                ui.Enter(form2, "textBoxForm2Info", "200");
                Form form5 = ui.Open("Form5");
                ui.Choose(form5, "2 : acme north");
                Assert.True(Ui.Pump(() => !form2.Visible));
                Assert.Equal("200 : acme hf\n2 : acme north\n", Ui.Text(ui.form1, "labelHeader"));
            }
        }

        /// <summary>
        /// Type 10 uses Form5 in customer mode: Choose hands over "300", and OK is enabled once
        /// Form2's activation has looked it up.
        /// </summary>
        [Fact]
        public void CustomerWithoutReceiversFromThePartialSearchEnablesOk()
        {
            using (Ui ui = new Ui("DefaultType=10"))
            {
                Form form2 = ui.Header();
                Ui.Find<TextBox>(form2, "textBoxForm2Info").Text = "Smiðja";
                Ui.Call(form2, "ButtonSearchCustomer_Click", null, null);
                Form form5 = ui.Open("Form5");
                ui.Choose(form5, "300 : bátasmiðja");
                Assert.True(Ui.Pump(() => Ui.Find<Button>(form2, "buttonForm2Ok").Enabled));
                Assert.Equal("300", Ui.Text(form2, "labelForm2Info1"));
                ui.Click(form2, "buttonForm2Ok");
                Assert.Equal("300 : bátasmiðja\n", Ui.Text(ui.form1, "labelHeader"));
            }
        }

        /// <summary>
        /// Order 7001 exists only in the sales list, so type 6 (purchase) refuses it.
        /// </summary>
        [Fact]
        public void OrdersAreLookedUpInForm1sListOfTheirType()
        {
            using (Ui ui = new Ui("DefaultType=6"))
            {
                Form form2 = ui.Header();
                Assert.Equal("Enter Order nr.", Ui.Text(form2, "labelFrom2Type"));
                ui.Enter(form2, "textBoxForm2Info", "7001");
                Assert.Equal("Order number not found!", Ui.Text(form2, "labelForm2Info1"));
                ui.Enter(form2, "textBoxForm2Info", "5001");
                ui.Click(form2, "buttonForm2Ok");
                // An order has no name, so HeaderLine gives only "5001\n".
                Assert.Equal("5001\n", Ui.Text(ui.form1, "labelHeader"));

                // Position 5 of Form1's type table is type 7, sales orders. The change event also
                // saves it.
                Ui.Find<ComboBox>(ui.form1, "comboBoxType").SelectedIndex = 5;
                form2 = ui.Header();
                ui.Enter(form2, "textBoxForm2Info", "7001");
                ui.Click(form2, "buttonForm2Ok");
                Assert.Equal("7001\n", Ui.Text(ui.form1, "labelHeader"));
            }
        }

        /// <summary>
        /// Type 5 takes the number as typed, then position 6 (type 8, reference) and position 7
        /// (type 9, location) do the same. A reference is limited to 12 characters: 13 brings a
        /// message and keeps OK off, and exactly 12 is accepted.
        /// </summary>
        [Fact]
        public void ReceptionReferenceAndLocationAreTakenAsTyped()
        {
            using (Ui ui = new Ui("DefaultType=5"))
            {
                Form form2 = ui.Header();
                Assert.Equal("Enter Reception nr.", Ui.Text(form2, "labelFrom2Type"));
                ui.Enter(form2, "textBoxForm2Info", "R-77");
                ui.Click(form2, "buttonForm2Ok");
                Assert.Equal("R-77\n", Ui.Text(ui.form1, "labelHeader"));

                Ui.Find<ComboBox>(ui.form1, "comboBoxType").SelectedIndex = 6;
                form2 = ui.Header();
                ui.Enter(form2, "textBoxForm2Info", "1234567890123");
                Assert.Equal("Reference may not be more than 12 characters", ui.messages.Single());
                Assert.False(Ui.Find<Button>(form2, "buttonForm2Ok").Enabled);
                ui.Enter(form2, "textBoxForm2Info", "123456789012");
                ui.Click(form2, "buttonForm2Ok");
                Assert.Equal("123456789012\n", Ui.Text(ui.form1, "labelHeader"));

                Ui.Find<ComboBox>(ui.form1, "comboBoxType").SelectedIndex = 7;
                form2 = ui.Header();
                Assert.Equal("Enter Location", Ui.Text(form2, "labelFrom2Type"));
                ui.Enter(form2, "textBoxForm2Info", "A-01");
                ui.Click(form2, "buttonForm2Ok");
                Assert.Equal("A-01\n", Ui.Text(ui.form1, "labelHeader"));
            }
        }

        /// <summary>
        /// With UseIsl=true, Form1's item-search message and Form2's customer-search message both
        /// switch to the Icelandic texts.
        /// </summary>
        [Fact]
        public void IcelandicTextsFollowUseIsl()
        {
            using (Ui ui = new Ui("UseIsl=true", "DefaultType=3"))
            {
                Ui.Find<TextBox>(ui.form1, "textBoxItem").Text = "nail";
                ui.Click(ui.form1, "buttonItemSearch");
                Form form2 = ui.Header();
                Assert.Equal("Sláðu inn nr.Skuldunauts", Ui.Text(form2, "labelFrom2Type"));
                Ui.Find<TextBox>(form2, "textBoxForm2Info").Text = "xyz";
                Ui.Call(form2, "ButtonSearchCustomer_Click", null, null);
                Assert.Equal(new[] { "Engin vara fannst með : nail", "Engin skuldunautur fannst með : xyz" }, ui.messages);
            }
        }

        /// <summary>
        /// With the job, customer and receiver files deleted, Form2 reports each missing file on
        /// its own info label and points to GET.
        /// </summary>
        [Fact]
        public void MissingDataFilesAreReported()
        {
            using (Ui ui = new Ui())
            {
                foreach (string file in new[] { "JOB.CSV", "CUST.CSV", "RECEIVERS.CSV" })
                {
                    File.Delete(Ui.programFolder + file);
                }
                Form form2 = ui.Header();
                Assert.Equal("Project file is missing", Ui.Text(form2, "labelForm2Info1"));
                Assert.Equal("Customer file is missing", Ui.Text(form2, "labelForm2Info2"));
                Assert.Equal("Recipient file is missing", Ui.Text(form2, "labelForm2Info3"));
                Assert.Equal("Go to SETTINGS and click GET", Ui.Text(form2, "labelForm2Info4"));
            }
        }
    }
}
