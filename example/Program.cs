using System;

namespace eldetia
{
    /// <summary>
    /// Exits with 0 when the licence checks out and 1 otherwise, so a calling script can test the
    /// result.
    /// </summary>
    static class Program
    {
        // the host program's part: check the SEVC 4.0 licence, the library does the rest
        [STAThread]
        static int Main()
        {
            // Model SEVCv1 with revision 4 gives the model part "44" in the product key; the
            // licence is kept under this key in HKEY_CURRENT_USER.
            ELDETIALicense lic = new ELDETIALicense(ELDETIALicense.ModelType.SEVCv1, 4, "Software\\ELDETIA\\SEVC");

            if (lic.Check())
            {
                Console.WriteLine("The SEVC license is valid.");
                return 0;
            }

            Console.WriteLine("The SEVC license is not valid.");
            return 1;
        }
    }
}
