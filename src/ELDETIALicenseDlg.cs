/*
 * Collects a 16-character license code split across four text boxes, and helps the user request a
 * license by email. The caller passes the contact label, email address, product key and software
 * name to the constructor, then calls SetLicense and SetClsRef before showing the form. On Load,
 * the intro text is chosen from the license error. The keypress handlers cap each box at four
 * characters and move focus to the next box. Ok writes the joined code into the license object's
 * strLic.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace eldetia
{
	public partial class ELDETIALicenseDlg	: System.Windows.Forms.Form
	{
		string strSoftware;
        string strContactLabel;
        string strContactEmail;
        string strProductKey;
        /// <summary>
        /// The Load handler reads sLicErr, and CreateEmail and btnOk_Click dereference clsLic, so
        /// SetLicense and SetClsRef must be called before the dialog is shown.
        /// </summary>
        ELDETIALicense.LicenseError sLicErr;
        ELDETIALicense clsLic;

		public ELDETIALicenseDlg(string strContact, string strEmail, string strProdKey, string strSoft)
		{
			this.strContactLabel = strContact;
            this.strContactEmail = strEmail;
			this.strProductKey = strProdKey;
			this.strSoftware = strSoft;

			InitializeComponent();

		}
		public void SetLicense(ELDETIALicense.LicenseError licerr)
		{
			sLicErr = licerr;

		}
		public void SetClsRef(ELDETIALicense cls)
		{
			clsLic = cls;
		}
		private void txtboxLicense1_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox txtbox = (TextBox) sender;

			// Control characters such as backspace pass straight through, so a full box can still
			// be edited.
			if (char.IsControl(e.KeyChar) == false)  //allow backspace
			{
				// KeyPress runs before the typed character is inserted, so a box already holding
				// four characters drops the new key; any longer text is also cut to four.
				if (txtbox.Text.Length > 3)
				{
					txtbox.Text = txtbox.Text.Substring(0,4);
					e.Handled = true;
				}
				// Focus moves to the next group once this box holds three or more characters when
				// a key arrives.
				if (txtbox.Text.Length >= 3)
				{
					txtboxLicense2.Select();
				}

			}
		}
		private void txtboxLicense2_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox txtbox = (TextBox) sender;

			if (char.IsControl(e.KeyChar) == false)  //allow backspace
			{
				if (txtbox.Text.Length > 3)
				{
					txtbox.Text = txtbox.Text.Substring(0,4);
					e.Handled = true;
				}
				if (txtbox.Text.Length >= 3)
				{
					txtboxLicense3.Select();
				}

			}
		}
		private void txtboxLicense3_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox txtbox = (TextBox) sender;

			if (char.IsControl(e.KeyChar) == false)  //allow backspace
			{
				if (txtbox.Text.Length > 3)
				{
					txtbox.Text = txtbox.Text.Substring(0,4);
					e.Handled = true;
				}
				if (txtbox.Text.Length >= 3)
				{
					txtboxLicense4.Select();
				}

			}
		}
		private void txtboxLicense4_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox txtbox = (TextBox) sender;

			if (char.IsControl(e.KeyChar) == false)  //allow backspace
			{
				// The last group has no following box, so only the four-character cap applies
				// here.
				if (txtbox.Text.Length > 3)
				{
					txtbox.Text = txtbox.Text.Substring(0,4);
					e.Handled = true;
				}

			}
		}
		private void ELDETIALicenseDlg_Load(object sender, System.EventArgs e)
		{
			this.Text = "Enter a valid " + strSoftware + " license key";
			lnklblContact.Text = strContactLabel;
			txtboxProductKey.Text = strProductKey;

			switch(sLicErr)
			{
				case ELDETIALicense.LicenseError.AllOK :
					// The AllOK case raises a failed assertion; the other cases each pick an intro
					// message naming the problem.
					Trace.Assert(false);
					break;
				case ELDETIALicense.LicenseError.Corrupt :
					lblIntroText.Text = "The last license entered was either incomplete or corrupt.  Check your license carefully and re-enter your 16 digit/letter license code now.";
					break;
				case ELDETIALicense.LicenseError.NotFound :
                    lblIntroText.Text = "Welcome to the " + strSoftware + ".  Please enter your 16 digit/letter license code now.";
					break;
				case ELDETIALicense.LicenseError.OutOfDate :
					lblIntroText.Text = "Your license has expired.  Please enter an updated 16 digit/letter license code now.";
					break;
				case ELDETIALicense.LicenseError.WrongComputer :
					lblIntroText.Text = "The license you have entered was not recognised for this computer.  Please re-enter a valid 16 digit/letter license code now.";
                    break;
                case ELDETIALicense.LicenseError.WrongModel:
                    lblIntroText.Text = "The license you have entered was recognised as being for a different model.  Please re-enter a 16 digit/letter license for the " + strSoftware + ".";
                    break;
			}
			this.txtboxLicense1.Select();
		}

		private void txtboxLicense1_TextChanged(object sender, System.EventArgs e)
		{
			string txt = txtboxLicense1.Text;
			// A pasted full code is spread over the four boxes; for example, "ABCD1234EFGH5678"
			// becomes ABCD, 1234, EFGH and 5678. Reassigning this box's text fires the handler
			// again with length 4, which falls through both branches.
			if (txt.Length == 16)
			{
				txtboxLicense1.Text = txt.Substring(0,4);
				txtboxLicense2.Text = txt.Substring(4,4);
				txtboxLicense3.Text = txt.Substring(8,4);
				txtboxLicense4.Text = txt.Substring(12,4);

			}
			else
			{
				// Text longer than four characters that is not a full 16-character code keeps only
				// its first four characters.
				if (txt.Length > 4)
				{
					txtboxLicense1.Text = txt.Substring(0,4);
				}
			}
		}

		private void lnklblContact_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			CreateEmail();
		}

		private void btnCreateEmail_Click(object sender, System.EventArgs e)
		{
			CreateEmail();
		}
		void CreateEmail ()
		{
			string modelStr = clsLic.GetModelString();
            // The product ID box starts as "TRIAL" in the designer, so it is empty only if the
            // user cleared it. If the user clicks OK, the mail is sent with TRIAL as the ID.
            if (txtboxProdID.Text == "")
            {
                if (MessageBox.Show("Please input your Product ID sent by licensing@vendor.example.\n\n" +
                    "If you don't have one, do you want to get it right now?\n" +
                    "Click \"OK\" to request a 180-days trial license directly.", "Create Mail", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    string subject = "Request for new/updated " + modelStr + " license";
                    // %0A is a percent-encoded line feed that separates the body lines.
                    string body = "The product ID is: TRIAL%0A";
                    body += "The product key generated for this computer is:  " + strProductKey + "%0A";
                    body += "<write the rest of your message below>%0A" + "%0A";
                    eldetiaUtils.OpenEmail(strContactEmail, subject, body);
                }
            }
            else
            {
                string subject = "Request for new/updated " + modelStr + " license";
                string body = "The product ID is: " + txtboxProdID.Text + "%0A";
                body += "The product key generated for this computer is:  " + strProductKey + "%0A";
                body += "<write the rest of your message below>%0A" + "%0A";

                eldetiaUtils.OpenEmail(strContactEmail, subject, body);
            }
		}
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// This runs before the form closes with DialogResult.OK. No length check is made, so
			// empty or short groups are joined as they are.
			clsLic.strLic = txtboxLicense1.Text + txtboxLicense2.Text + txtboxLicense3.Text + txtboxLicense4.Text;
		}
    }
}
