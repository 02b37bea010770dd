using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;

namespace eldetia
{
    /// <summary>
    /// Builds a 16-character product key from this computer's name, today's date and the model, and
    /// checks a 16-character licence key against this computer, an expiry date and the model type.
    /// </summary>
    public class ELDETIALicense
    {
        public enum ModelType
        {
            Other = 0,
            SMWBMv4 = 1,
            SMWBM_IRRIv4 = 2,
            FWMv1 = 3,
            SEVCv1 = 4,
            STAv1 = 5,
            NPVAv1 = 6,
            OCFv1 = 7,
            PPBv1 = 8,
            PSAv1 = 9,
            RSMv1 = 10,
            MAX_MODELTYPE = 11,
        };

        public enum LicenseError
        {
            AllOK = 0,
            Corrupt = 1,
            OutOfDate = 2,
            WrongComputer = 3,
            WrongModel = 4,
            NotFound = 5,
            MAX_LICENSEERROR = 6,
        };


        /// <summary>
        /// Holds the licence key under test; the licence dialog writes the key it reads back here
        /// through SetClsRef.
        /// </summary>
        public string strLic = "";

        #region private_vars
        // Registry subtree
        private string strRegKey;
        private string strLicRegKey;

        // Administration email address
        private string strAdminEmailAddress;   // where the user will be directed to email for a licence key
        private string strAdminEmailContact;   // Display string for the email contact
        private string strProductKey;
        private DateTime dtExpiryDate;

        // define model and revision number
        private ModelType sModelType;
        private int nModelRevision;

        // array of digits to add to the key string to obtain the product key
        private byte[] ProdCrunchingArray =
          new byte[]{ 15,   23,   14,   8,    2,    13,   18,   23,
                        5,    1,    22,   25,   9,    1,    5,    21 };

        // array of digits to add to the product key chart to obtain the license key
        private byte[] LicCrunchingArray =
          new byte[]{ 5,    13,   24,   18,   22,   23,   18,   13,  
                        1,    4,    2,    12,   19,   11,   25,   1 };
        #endregion

        // constructor
        public ELDETIALicense(ModelType type, int rev, string strRegKey)
        {
            // Type values above 16 are stored as MAX_MODELTYPE.
            if( (int)type > 16 )
            {
                sModelType = ModelType.MAX_MODELTYPE;
            }
            else
            {
                sModelType = type;
            }
            // Revisions above 16 are capped at 16.
            if( rev > 16 )
            {
                rev = 16;
            }
            nModelRevision = rev;
            this.strRegKey = strRegKey;
        }

        // check method
        public bool Check()
        {
            bool bIterate = true;
            LicenseError err = LicenseError.AllOK;

            // SetAdmin must run first, because it sets strLicRegKey, which both registry methods
            // read.
            SetAdmin();
            
            // generate product key to save API call
            strProductKey = GenerateProductKey();

            // check for license in registry
            strLic = RestoreLicenseFromRegistry();

            // iterate here until we get something that checks out, or the user cancels
            while (bIterate)
            {
                // check for valid license
                err = CheckLicense();

                // check for license still valid within 1 month of expiry
                if (err == LicenseError.AllOK)
                {
                    // Warns once the licence is inside its last month; span.Days is 0 on the
                    // expiry day itself.
                    if (dtExpiryDate.AddMonths(-1) < DateTime.Today)
                    {
                        TimeSpan span = dtExpiryDate.Subtract(DateTime.Today);
                        string strExpMessage = "Warning: Your license is due to expire in " + span.Days.ToString() + " days.";
                        MessageBox.Show(strExpMessage, "License Expired",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Saving only on success means a key entered in the dialog is stored once it
                    // passes.
                    bIterate = false;
                    SaveLicenseToRegistry();
                }

                // couldn't find a good license, so query the user for new license
                else
                {
                    // The dialog writes the entered key into strLic through SetClsRef, so the next
                    // pass of the loop checks that key.
                    ELDETIALicenseDlg licDlg = new ELDETIALicenseDlg(strAdminEmailContact, strAdminEmailAddress, strProductKey, GetModelString());
                    licDlg.SetLicense(err);
                    licDlg.SetClsRef(this);

                    // if the user did not hit the OK button on the license dialog i.e. they hit close or cancel, don't iterate
                    if (licDlg.ShowDialog() != DialogResult.OK)
                    {
                        // On Cancel or Close, err still holds the last failure, so Check returns
                        // false.
                        bIterate = false;
                    }
                }
            }
            
            return (err == LicenseError.AllOK);
        }

        // set the admin contact details and registry keys
        public void SetAdmin()
        {
            strLicRegKey = strRegKey + "\\License";
            strAdminEmailContact = "Software Department (Vendor)";
            strAdminEmailAddress = "software@vendor.example";
        }


        // generate the product key based on computer name
        private string GenerateProductKey()
        {
            string strProdKey;
            byte[] byteArrayIn = new byte[0];

            strProdKey = GenerateKeyString();

            // convert string to a byte array
            StrToByteArray(strProdKey, ref byteArrayIn);

            // crunch the bytes to produce the product key
            strProdKey = CrunchBytes(byteArrayIn, ProdCrunchingArray);

            return strProdKey;
        }


    	// generate license key from supplied information 
        public string GenerateLicense(string strLicOut, string strcomp, string strdate, string strmodel)
	    {
            // The three parts must be 5, 8 and 2 characters long to fill the 15 characters that
            // CrunchBytes reads.
            Trace.Assert(strcomp.Length == 5);
            Trace.Assert(strmodel.Length == 2);
            // A date written with slashes is reduced to its 8 digits in ddMMyyyy order; "infinite"
            // is also 8 characters and is accepted by the licence check.
            strdate = strdate.Replace("/", "");
            Trace.Assert(strdate.Length == 8);
		
		    byte[] byteArrayIn = new byte[0];

            // The strLicOut value passed in is never read; the licence is only returned.
            strLicOut = strcomp + strdate + strmodel;

            StrToByteArray(strLicOut, ref byteArrayIn);
		    
		    return CrunchBytes(byteArrayIn, LicCrunchingArray);
	    }


        // check the current license, assume that the variable strLic holds the license to be checked
        public LicenseError CheckLicense()
        {
            byte[] byteArrayIn = new byte[0];
            LicenseError err;
            string strUncrunchedKey = "";

            err = LicenseError.AllOK;

            // get raw 16-byte code
            if (strLic == "")
            {
                err = LicenseError.NotFound;
            }
            else if (strLic.Length < 16)
            {
                err = LicenseError.Corrupt;
            }

            // decode license
            if (err == LicenseError.AllOK)
            {
                // Keys longer than 16 characters pass, and only their first 16 characters are
                // used.
                StrToByteArray(strLic, ref byteArrayIn);
            }
            // A false result from UnCrunchBytes covers both a checksum mismatch and a decoded
            // character that is not a letter or digit.
            if ((err == LicenseError.AllOK) && (!UnCrunchBytes(byteArrayIn, ref strUncrunchedKey, LicCrunchingArray)))
            {
                err = LicenseError.Corrupt;
            }

            // check out license
            if (err == LicenseError.AllOK)
            {
                err = BreakAndTestLicenseString(strUncrunchedKey);
            }

            return err;
        }


    	// uncrunch given prod key
        public LicenseError GetUncrunchedProdKeyStr(string strCrunchedProdKey, ref string strUncrunchedProdKey)
	    {
		    byte[] byteArrayIn = new byte[0];
            string strComp = "";   // computer name
            string strDate = "";   // current date
            string strModel = "";  // Model info
            LicenseError err;

		    err = LicenseError.AllOK;

		    // get raw 16-byte code
		    if( strCrunchedProdKey == "" )
		    {
			    err = LicenseError.NotFound;
		    }
		    else if( strCrunchedProdKey.Length < 16 )
		    {
			    err = LicenseError.Corrupt;
		    }

		    // decode key
            if (err == LicenseError.AllOK)
            {
                StrToByteArray(strCrunchedProdKey, ref byteArrayIn);
            }
            if ((err == LicenseError.AllOK) && (!UnCrunchBytes(byteArrayIn, ref strUncrunchedProdKey, ProdCrunchingArray)))
            {
                err = LicenseError.Corrupt;
            }

		    // check out key
		    if( err == LicenseError.AllOK )
		    {
			    BreakApartKeyString(strUncrunchedProdKey, ref strComp, ref strDate, ref strModel);
			    if( strDate.Length != 8 )
			    {
				    err = LicenseError.Corrupt;
			    }
			    else
			    {
				    // the date part must consist of digits only
				    foreach (char ch in strDate)
				    {
					    if (!Char.IsDigit(ch))
					    {
						    err = LicenseError.Corrupt;
						    break;
					    }
				    }
			    }
		    }

		    return err;
	    }


    	// internal API
    	// this constructs the actual product key text from the various component parts.  This must be the same for prod key and lic key gen
        // to avoid code duplication we simply leave the strDate and strModel arguments empty and our spaces get filled with default values from the object type.
        private string GenerateKeyString(string strComp = "", string strDate = "", string strModel = "")
	    {
            if (strComp == "")
            {
                strComp = SystemInformation.ComputerName;
            }

            // The loop walks from the end, so removing a character never shifts an index still to
            // be visited.
            for (int i = strComp.Length - 1, j = 0; j <= i; j++)
            {
                if (!Char.IsLetterOrDigit(strComp.ToCharArray()[i-j]))
                {
                    strComp = strComp.Remove(i - j, 1);
                }
            }

		    string strCompOut;

            if (strComp.Length >= 3)
            {
                // Keeps the first 2 and last 3 characters: "MYPC01" gives "MYC01".
                strCompOut = strComp.Substring(0, 2) + strComp.Substring(strComp.Length - 3, 3);
            }
            else
            {
                // Names of fewer than 3 characters are left-padded with zeros: "AB" gives "000AB".
                strCompOut = strComp.PadLeft(5, '0');
            }

            Trace.Assert(strCompOut.Length == 5);

            if (strDate == "")
            {
                strDate = DateTime.Today.ToString("ddMMyyyy");
            }

            Trace.Assert(strDate.Length == 8);

		    if( strModel == "" )
		    {
			    // Each value is written as one hex digit, type first and revision second: SEVCv1
			    // (4) revision 4 gives "44".
			    strModel = ((int)(sModelType)).ToString("X1") + ((int)nModelRevision).ToString("X1");
		    }

            Trace.Assert(strModel.Length == 2);

            string strKeyString = strCompOut + strDate + strModel;
		    Trace.Assert( strKeyString.Length == 15 );
		    return strKeyString;
	    }


    	// internal API
    	// this must also always match GenerateKeyString()
	    // this parses the license and checks each aspect of it for validity.  just one failure will return
        // an appropriate error code e.g. for unlicensed computer
        private LicenseError BreakAndTestLicenseString(string strLic)
        {
		    string strComp = "";   // computer name
            string strComputerName;  // local computer name
            string strDate = "";   // current date
            string strModel = "";  // model info
            
            LicenseError err = LicenseError.AllOK;

            // break apart resulting string
            BreakApartKeyString(strLic, ref strComp, ref strDate, ref strModel);

            // get name of this computer
            strComputerName = SystemInformation.ComputerName;

            // create key out of this computer name
            for (int i = strComputerName.Length - 1, j = 0; j <= i; j++)
            {
                if (!Char.IsLetterOrDigit(strComputerName.ToCharArray()[i-j]))
                {
                    strComputerName = strComputerName.Remove(i-j,1);
                }
            }

            if (strComputerName.Length >= 3)
            {
                strComputerName = strComputerName.Substring(0, 2) + strComputerName.Substring(strComputerName.Length - 3, 3);
            }
            else 
            {
                strComputerName = strComputerName.PadLeft(5, '0');
            }

            // compare with supplied hardware key
            if (strComp != strComputerName)
            {
                err = LicenseError.WrongComputer;
            }

            // check parsed date key for validity
            if (strDate.Length != 8)
            {
                err = LicenseError.Corrupt;
            }
            else
            {
                CultureInfo Culture = new CultureInfo("en-US");

                // The literal "infinite" in the date part skips the expiry test.
                if (strDate.ToLower() != "infinite")
                {

                    string strLicDate = strDate;
                    strDate = strLicDate.Substring(0, 2) + "/" + strLicDate.Substring(2, 2) + "/" + strLicDate.Substring(4, 4);
                    // The en-US culture and the fixed format make parsing independent of the
                    // user's regional settings.
                    dtExpiryDate = DateTime.ParseExact(strDate, "dd/MM/yyyy", Culture, System.Globalization.DateTimeStyles.None);

                    if (dtExpiryDate < DateTime.Today)
                    {
                        err = LicenseError.OutOfDate;
                    }
                }

                // always simulate "future"
                else
                {
                    // Gives a far-future expiry date, so the one-month warning in Check never
                    // fires.
                    dtExpiryDate = DateTime.ParseExact("01/01/3000", "dd/MM/yyyy", Culture, System.Globalization.DateTimeStyles.None);
                }
            }

            if (err == LicenseError.AllOK)
            {
                if (strModel.Length < 1)
                {
                    err = LicenseError.Corrupt;
                }
                else if ((int)sModelType != Int32.Parse(strModel.Substring(0, 1), NumberStyles.HexNumber))
                {
                    err = LicenseError.WrongModel;
                }
            }

            return err;
        }


        // internal API
        // break up a license key string (or a prodkey string) into 3 constituent parts (e.g. to check them)
        public void BreakApartKeyString(string strLic, ref string strComp, ref string strDate, ref string strModel)
        {
            // the length of each component part
            const int COMPPARTLENGTH = 5;
            const int DATEPARTLENGTH = 8;
            const int MODELPARTLENGTH = 2;

            if (strLic.Length >= COMPPARTLENGTH)
            {
                strComp = strLic.Substring(0, COMPPARTLENGTH);
            }
            else
            {
                strComp = "";
            }

            if (strLic.Length >= (COMPPARTLENGTH + DATEPARTLENGTH))
            { 
                strDate = strLic.Substring(COMPPARTLENGTH, DATEPARTLENGTH);
            }
            else
            {
                strDate = "";
            }

            if (strLic.Length >= (COMPPARTLENGTH + DATEPARTLENGTH + MODELPARTLENGTH))
            {
                strModel = strLic.Substring(COMPPARTLENGTH + DATEPARTLENGTH, MODELPARTLENGTH);
            }
            else
            {
                strModel = "";
            }
        }


        // internal API
        // convert from text to "byte" array
        private void StrToByteArray(string strKey, ref byte[] arrayBytes)
        {
            // ASCII encoding turns any non-ASCII character into '?'.
            arrayBytes = System.Text.Encoding.ASCII.GetBytes(strKey.ToCharArray(), 0, strKey.Length);
        }


        // internal API
        // crunch product string bytes to change byte order
        private string CrunchBytes(byte[] byteArrayIn, byte[] CrunchingArray)
        {
            string strByteString;
            byte by;
            byte[] byteArrayOut = new byte[16];

            int i;
            for (i = 0; i <= 14; i++)
            {
                by = SafeByteAddition(byteArrayIn[i], CrunchingArray[i]);
                while (!eldetiaUtils.IsByteLetterOrDigit(by))
                {
                    by = SafeByteAddition(by, CrunchingArray[i]);
                }
                byteArrayOut[i] = by;
            }

            by = 0;
            // The checksum is taken over the crunched bytes, not the input, so UnCrunchBytes can
            // recompute it before decoding.
            for (i = 0; i <= 14; i++)
            {
                by = SafeByteAddition(by, byteArrayOut[i]);
            }
            while (!eldetiaUtils.IsByteLetterOrDigit(by))
            {
                by = SafeByteAddition(by, CrunchingArray[15]);
            }
            byteArrayOut[15] = by;

            // convert back into text
            strByteString = System.Text.Encoding.ASCII.GetString(byteArrayOut);
            Trace.Assert(strByteString.Length == 16);
            foreach (char by1 in strByteString)
            {
                Trace.Assert(Char.IsLetterOrDigit(by1));
            }

            return strByteString;
        }


        // internal API
        // uncrunch license string bytes to swap byte order
        bool UnCrunchBytes(byte[] byteArrayIn, ref string strUnCrunchedKey, byte[] CrunchingArray)
        {
            byte[] byteArrayOut = new byte[15];
            byte by, by1;
            int i;

            by = 0;
            for (i = 0; i <= 14; i++)
            {
                by = SafeByteAddition(by, byteArrayIn[i]);
            }
            while (!eldetiaUtils.IsByteLetterOrDigit(by))
            {
                by = SafeByteAddition(by, CrunchingArray[15]);
            }

            if (by != byteArrayIn[15])
            {
                return false;
            }

            // Subtracts the array entries in the same positions that CrunchBytes added them.
            for (i = 0; i <= 14; i++)
            {
                by1 = SafeByteSubtraction(byteArrayIn[i], CrunchingArray[i]);
                while (!eldetiaUtils.IsByteLetterOrDigit(by1))
                {
                    by1 = SafeByteSubtraction(by1, CrunchingArray[i]);
                }
                byteArrayOut[i] = by1;
            }

            // convert back into text
            strUnCrunchedKey = System.Text.Encoding.ASCII.GetString(byteArrayOut);

            Trace.Assert(strUnCrunchedKey.Length == 15);
            foreach (char by2 in strUnCrunchedKey)
            {
                if (!Char.IsLetterOrDigit(by2))
                {
                    return false;
                }
            }

            return true;
        }


        // internal API
        // return a string describing the model we are using
        public string GetModelString()
        {
            string str = "";
            switch (sModelType)
            {
                case ModelType.SMWBMv4:
                    str = "SMWBM";
                    break;
                case ModelType.SMWBM_IRRIv4:
                    str = "SMWBM_IRRI";
                    break;
                case ModelType.FWMv1:
                    str = "FWM";
                    break;
                case ModelType.SEVCv1:
                    str = "SEVC";
                    break;
                case ModelType.STAv1:
                    str = "STA";
                    break;
                case ModelType.NPVAv1:
                    str = "NPVA";
                    break;
                case ModelType.OCFv1:
                    str = "OCF";
                    break;
                case ModelType.PPBv1:
                    str = "PPB";
                    break;
                case ModelType.PSAv1:
                    str = "PSA";
                    break;
                case ModelType.RSMv1:
                    str = "RSM";
                    break;
                default:
                    str = "Unknown Model";
                    break;
            }

            return str;
        }


        // internal API
        // addition of bytes with wrap around at 255, known as modulo arithmetic
        private byte SafeByteAddition(byte by1, byte by2)
        {
            int by = (int)by1 + (int)by2;

            if (by > 255)
            {
                return (byte)(by - 256);
            }
            else
            {
                return (byte)by;
            }
        }


        // internal API
        // subtraction of bytes with wrap around at 0/255, known as modulo arithmetic
        private byte SafeByteSubtraction(byte by1, byte by2)
        {
            int by = (int)by1 - (int)by2;

            if (by < 0)
            {
                return (byte)(by + 256);
            }
            else
            {
                return (byte)by;
            }
        }


        /// <summary>
        /// Returns an empty string when the key or value is missing, which CheckLicense reports as
        /// NotFound.
        /// </summary>
        public string RestoreLicenseFromRegistry()
        {
            RegistryKey rk;
            string strLic;

            rk = Registry.CurrentUser.OpenSubKey(strLicRegKey);

            if (rk == null)
            {
                strLic = "";
            }
            else
            {
                strLic = rk.GetValue("License", "").ToString();
            }

            return strLic;
        }
        
        
        // save license to registry for permanent storage
        public void SaveLicenseToRegistry()
        {
            RegistryKey rk1;

            // The key is opened writable and created when absent; the stored value is replaced
            // each time.
            rk1 = Registry.CurrentUser.OpenSubKey(strLicRegKey, true);

            if (rk1 == null)
            {
                rk1 = Registry.CurrentUser.CreateSubKey(strLicRegKey);
            }

            if (rk1 != null)
            {
                rk1.SetValue("License", strLic);
            }
        }


        // internal API
        // check license key here - assume argument is 16 bytes for both product and license keys
        public bool CheckLicense(string strProdKey, string strlicKey)
        {
            byte[] byteArrayProdIn = new byte[0];
            byte[] byteArraylicIn = new byte[0];
            bool isLicenseOK = false;

            if (16 == strProdKey.Length && 16 == strlicKey.Length)
            {
                // convert both key texts into byte arrays
                StrToByteArray(strProdKey, ref byteArrayProdIn);
                StrToByteArray(strlicKey, ref byteArraylicIn);

                // decode the product key
                string strDecodedProdKey = "";
                string strDecodedLicKey = "";
                UnCrunchBytes(byteArrayProdIn, ref strDecodedProdKey, ProdCrunchingArray);
                UnCrunchBytes(byteArraylicIn, ref strDecodedLicKey, LicCrunchingArray);

                // perform check
                strProdKey = strDecodedProdKey;
                strlicKey = strDecodedLicKey;
                if (
                        // computer keys and default dates must be the same
                        (String.Compare(strDecodedProdKey, 0, strDecodedLicKey, 0, 5) == 0) &&
                        (String.Compare(strDecodedProdKey, 13, strDecodedLicKey, 13, 2) == 0)
                    )
                {
                    isLicenseOK = true;
                }
            }

            return isLicenseOK;
        }


    }   // end of public class ELDETIALicense
}
