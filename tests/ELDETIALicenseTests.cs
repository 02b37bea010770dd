/*
 * These xUnit tests drive the license check from both ends, and each test keeps its data under its
 * own current-user registry key, which Dispose deletes. CheckAnswering plays the customer: it runs
 * Check() while a Windows Forms timer finds the license dialog, reads it and types in an answer.
 * DecodeProductKey plays the vendor: it turns the product key the dialog shows back into the
 * computer, date and model parts that GenerateLicense needs. The tests then check the stored
 * registry value, the dialog's intro texts and box splitting, and the fault CheckLicense reports
 * for each kind of bad license.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace eldetia
{
    public class ELDETIALicenseTests : IDisposable
    {
        // each test keeps its license under a registry key of its own
        private string strRegKey = "Software\\ELDETIA\\Tests\\" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Counts the dialogs the timer has answered in this test, across every CheckAnswering
        /// call, so a later check can prove that no dialog appeared.
        /// </summary>
        private int nDialogs;
        /// <summary>
        /// Holds an exception thrown by the answer callback inside Tick, so a failed assertion
        /// there is reported by the test once Check() returns.
        /// </summary>
        private Exception errAnswer;

        public void Dispose()
        {
            // Passing false means no exception is thrown when the key was never created, as in the
            // dialog test, which stores nothing.
            Registry.CurrentUser.DeleteSubKeyTree(strRegKey, false);
        }

        // run Check() while a timer answers the license dialog: the first time with the license that answer returns
        // (Cancel when it returns null), any later time with Cancel, so that a failure never hangs
        private bool CheckAnswering(ELDETIALicense lic, Func<Form, string> answer)
        {
            using (Timer timer = new Timer())
            {
                // Polls every 100 ms for a dialog to answer.
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // A Tag of null marks a dialog not yet answered, so a dialog that is still
                    // visible after its button was pressed is not answered twice.
                    Form dlg = Application.OpenForms.OfType<ELDETIALicenseDlg>().FirstOrDefault(f => f.Visible && f.Tag == null);
                    if (dlg == null)
                    {
                        return;
                    }
                    dlg.Tag = "answered";
                    nDialogs++;

                    string strLicense = null;
                    try
                    {
                        // Only the first dialog gets the callback's answer; any later one is
                        // cancelled, so a rejected license that brings the dialog back cannot
                        // loop.
                        strLicense = (nDialogs == 1) ? answer(dlg) : null;
                    }
                    catch (Exception e)
                    {
                        errAnswer = e;
                    }

                    if (strLicense == null)
                    {
                        Press(dlg, "btnCancel");
                    }
                    else
                    {
                        // The whole license goes into the first box; the second test shows that
                        // the dialog splits it across the four boxes.
                        Find(dlg, "txtboxLicense1").Text = strLicense;
                        Press(dlg, "btnOk");
                    }
                };
                timer.Start();
                // The timer is disposed when the using block ends, so it cannot answer dialogs in
                // a later check.
                bool bValid = lic.Check();
                Assert.Null(errAnswer);
                return bValid;
            }
        }

        private static Control Find(Form dlg, string strName)
        {
            // Searches nested controls too; Single throws if the name is missing or appears twice.
            return dlg.Controls.Find(strName, true).Single();
        }

        private static void Press(Form dlg, string strName)
        {
            ((Button)Find(dlg, strName)).PerformClick();
        }

        // the vendor's part: decode the product key the customer sends
        private static void DecodeProductKey(string strProdKey, ref string strComp, ref string strDate, ref string strModel)
        {
            // This instance is used only for its decoding methods, so its model, number and
            // registry key do not matter.
            ELDETIALicense vendor = new ELDETIALicense(ELDETIALicense.ModelType.Other, 0, "");
            string strUncrunched = "";
            Assert.Equal(ELDETIALicense.LicenseError.AllOK, vendor.GetUncrunchedProdKeyStr(strProdKey, ref strUncrunched));
            vendor.BreakApartKeyString(strUncrunched, ref strComp, ref strDate, ref strModel);
        }

        private static string Date(DateTime dt)
        {
            // Two-digit day, two-digit month, then a four-digit year, with no separators.
            return dt.ToString("ddMMyyyy");
        }

        [Fact]
        public void CheckAsksForALicenseMadeFromTheProductKeyAndKeepsIt()
        {
            ELDETIALicense lic = new ELDETIALicense(ELDETIALicense.ModelType.SEVCv1, 4, strRegKey);
            string strIntro = "", strProdKey = "", strLicense = "", strOtherModel = "";
            string strComp = "", strDate = "", strModel = "";

            bool bValid = CheckAnswering(lic, dlg =>
            {
                strIntro = Find(dlg, "lblIntroText").Text;
                strProdKey = Find(dlg, "txtboxProductKey").Text;
                DecodeProductKey(strProdKey, ref strComp, ref strDate, ref strModel);
                // A license valid for a year, made for the decoded computer and model; the next
                // line makes the same license for model "54" to test a model mismatch.
                strLicense = lic.GenerateLicense("", strComp, Date(DateTime.Today.AddYears(1)), strModel);
                strOtherModel = lic.GenerateLicense("", strComp, Date(DateTime.Today.AddYears(1)), "54");
                return strLicense;
            });

            Assert.StartsWith("Welcome to the SEVC.", strIntro);
            // The product key carries today's date, and for SEVCv1 with 4 the decoded model is
            // "44".
            Assert.Equal(Date(DateTime.Today), strDate);
            Assert.Equal("44", strModel);
            Assert.True(bValid);
            Assert.Equal(1, nDialogs);
            // Check() stores the accepted license under the License subkey, in a value named
            // License.
            Assert.Equal(strLicense, Registry.CurrentUser.OpenSubKey(strRegKey + "\\License").GetValue("License"));

            // the stored license passes without a dialog
            Assert.True(CheckAnswering(new ELDETIALicense(ELDETIALicense.ModelType.SEVCv1, 4, strRegKey), dlg => null));
            // The count is still 1, so the second check found the stored license without opening a
            // dialog.
            Assert.Equal(1, nDialogs);

            Assert.True(lic.CheckLicense(strProdKey, strLicense));
            Assert.False(lic.CheckLicense(strProdKey, strOtherModel));
        }

        [Fact]
        public void DialogSplitsThePastedKeyShowsTheErrorAndHandsTheBoxesOn()
        {
            ELDETIALicense lic = new ELDETIALicense(ELDETIALicense.ModelType.SEVCv1, 4, strRegKey);
            // Pairs each fault with the text the intro label must start with after SetLicense.
            var intros = new[]
            {
                Tuple.Create(ELDETIALicense.LicenseError.Corrupt, "The last license entered was either incomplete or corrupt."),
                Tuple.Create(ELDETIALicense.LicenseError.OutOfDate, "Your license has expired."),
                Tuple.Create(ELDETIALicense.LicenseError.WrongComputer, "The license you have entered was not recognised for this computer."),
                Tuple.Create(ELDETIALicense.LicenseError.WrongModel, "The license you have entered was recognised as being for a different model."),
            };

            foreach (var intro in intros)
            {
                // The dialog is built directly and shown modelessly, so the test can read its
                // controls without calling Check().
                using (ELDETIALicenseDlg dlg = new ELDETIALicenseDlg("Contact", "contact@vendor.example", "PRODUCTKEY", "SEVC"))
                {
                    dlg.SetLicense(intro.Item1);
                    dlg.Show();
                    Assert.StartsWith(intro.Item2, Find(dlg, "lblIntroText").Text);
                    dlg.Close();
                }
            }

            using (ELDETIALicenseDlg dlg = new ELDETIALicenseDlg("Contact", "contact@vendor.example", "PRODUCTKEY", "SEVC"))
            {
                dlg.SetLicense(ELDETIALicense.LicenseError.Corrupt);
                // Gives the dialog the license object; pressing OK writes the joined boxes into
                // its strLic.
                dlg.SetClsRef(lic);
                dlg.Show();

                // Sixteen characters pasted into the first box are spread across the four boxes,
                // four to a box.
                Find(dlg, "txtboxLicense1").Text = "ABCD1234EFGH5678";
                Assert.Equal(new[] { "ABCD", "1234", "EFGH", "5678" },
                    new[] { "txtboxLicense1", "txtboxLicense2", "txtboxLicense3", "txtboxLicense4" }.Select(s => Find(dlg, s).Text));

                Find(dlg, "txtboxLicense4").Text = "9XYZ";
                Press(dlg, "btnOk");
                // OK joins the four boxes in order, so the edit to the fourth box shows up at the
                // end.
                Assert.Equal("ABCD1234EFGH9XYZ", lic.strLic);
                dlg.Close();
            }
        }

        [Fact]
        public void CheckLicenseTellsEachFault()
        {
            ELDETIALicense lic = new ELDETIALicense(ELDETIALicense.ModelType.SEVCv1, 4, strRegKey);
            string strProdKey = "", strComp = "", strDate = "", strModel = "";

            // Cancel leaves Check() false; this computer's part comes from the product key the dialog shows
            Assert.False(CheckAnswering(lic, dlg => { strProdKey = Find(dlg, "txtboxProductKey").Text; return null; }));
            DecodeProductKey(strProdKey, ref strComp, ref strDate, ref strModel);
            string strFuture = Date(DateTime.Today.AddYears(1));
            // The valid license that the corrupt cases below are cut from.
            string strValid = lic.GenerateLicense("", strComp, strFuture, "44");

            // Each case sets strLic and expects one fault: empty, one character short, last
            // character changed, a different computer string, a date in the past, a different
            // model, and "infinite" as the date, which passes.
            var cases = new[]
            {
                Tuple.Create("", ELDETIALicense.LicenseError.NotFound),
                Tuple.Create(strValid.Substring(0, 15), ELDETIALicense.LicenseError.Corrupt),
                Tuple.Create(strValid.Substring(0, 15) + (strValid[15] == 'A' ? "B" : "A"), ELDETIALicense.LicenseError.Corrupt),
                Tuple.Create(lic.GenerateLicense("", strComp == "XY123" ? "XY124" : "XY123", strFuture, "44"), ELDETIALicense.LicenseError.WrongComputer),
                Tuple.Create(lic.GenerateLicense("", strComp, Date(DateTime.Today.AddDays(-1)), "44"), ELDETIALicense.LicenseError.OutOfDate),
                Tuple.Create(lic.GenerateLicense("", strComp, strFuture, "54"), ELDETIALicense.LicenseError.WrongModel),
                Tuple.Create(lic.GenerateLicense("", strComp, "infinite", "44"), ELDETIALicense.LicenseError.AllOK),
            };

            foreach (var c in cases)
            {
                // CheckLicense() without arguments checks strLic against this computer, the model
                // "44" and today's date.
                lic.strLic = c.Item1;
                Assert.Equal(c.Item2, lic.CheckLicense());
            }
        }
    }
}
