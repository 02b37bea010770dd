using System;



namespace eldetia
{
	class eldetiaUtils
	{

		// checks if a given byte corresponds to a character
        static public bool IsByteLetterOrDigit(byte by)
        {
            // Only ASCII digits and letters count, so bytes above 127 return false.
            if (by >= ((byte)'0') &&
                by <= ((byte)'9'))
            {
                return true;
            }
            else if (by >= (byte)'A' &&
                     by <= (byte)'Z')
            {
                return true;
            }
            else if (by >= (byte)'a' &&
                     by <= (byte)'z')
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		
		// open an email program with the supplied email address, optional subject and optional body text
		static public bool OpenEmail(string strEmailAddress, string Subject = "", string Body = "")
		{
            bool BrowserLaunchOk = true;
			string url = strEmailAddress;
			
            // The check ignores case, so an address already starting MAILTO: is not prefixed
            // twice. A null address throws here, before the try.
            if (!url.ToLower().StartsWith("mailto:"))
            {
                url = "mailto:" + url;
            }

            if (Subject != "")
            {
                url = url + "?subject=" + Subject;
            }

            if (Body != "")
            {
                if (Subject == "")
                {
                    url = url + "?";
                }
                else
                {
                    url = url + "&";
                }
                url = url + "body=" + Body;
            }

            // this will call the default email program
            try
            {
                System.Diagnostics.Process.Start(url);
            }

            catch
            {
                // Any launch failure returns false instead of throwing.
                BrowserLaunchOk = false;
            }

            return BrowserLaunchOk;
		}
		

		// opens a website if it can find one for the given address
        static public bool OpenWebsite(string strWebsite)
		{
			bool bRet = true;
			
            string url = strWebsite;

            if (!url.ToLower().StartsWith("http"))
            {
                url = "https://" + url;
            }

            // this will call the default browser
            try
            {
                System.Diagnostics.Process.Start(url);
            }

            catch
            {
                bRet = false;
            }
			
			return bRet;
		}
		
	}   // end of public class eldetiaUtils
}
