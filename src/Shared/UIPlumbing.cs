// Stands in for the larger system's UI plumbing (Shared.CWEIManager, Shared.CGuiApi, Shared.UIOperations): the forms stay as designed.
using System.Windows.Forms;

namespace Shared
{
    /// <summary>Form customisation from configuration: this installation configures none.</summary>
    public class CWEIManager
    {
        public CWEIManager(ref Tools roTools)
        {
        }

        public int Initialise(string vsModule, string vsFormName, ref object roForm, ref string rsXml)
        {
            return (int)Enumerators.ReturnValue.Success;
        }
    }

    /// <summary>UI customisation by assembly: leaves the form as designed and answers success.</summary>
    public class CGuiApi
    {
        public enum CallResult { SUCCESS = 1 }

        public int CustomiseUI(string vsAssembly, ref Form roForm, ref string rsErr)
        {
            return (int)CallResult.SUCCESS;
        }
    }

    /// <summary>The host's list of open windows: this shell keeps none, so renaming and closing change nothing there.</summary>
    public static class UIOperations
    {
        public static void Rename(string vsTitle, Form voForm)
        {
        }

        public static void Close(string vsTitle, Form voForm, string vsReason)
        {
        }
    }
}
