using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// What the instrument-method editor creates through COM: it opens the add-in's forms modally
    /// on the method's parameters XML and keeps the XML edited when the user presses OK.
    /// </summary>
    [ComVisible(true)]
    [Guid("6E0F52D7-262A-47FE-B0F4-7C5E2C77DEB7")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CollectionEventTableSimulationFMA : ICollectionEventTableSimulationFMA
    {
        private string methodParametersXml = null;

        public bool ShowInitialCollectionEventTableLayoutForm(string methodParametersXml)
        {
            using (InitialCollectionEventTableLayoutForm form = new InitialCollectionEventTableLayoutForm(methodParametersXml))
            {
                if (form.ShowDialog() != DialogResult.OK) return false;
                this.methodParametersXml = form.MethodParametersXml;
                return true;
            }
        }

        public bool ShowCollectionEventTableSimulationForm(string methodParametersXml, string dataChannelsXml)
        {
            using (CollectionEventTableSimulationForm form = new CollectionEventTableSimulationForm(methodParametersXml, dataChannelsXml))
            {
                if (form.ShowDialog() != DialogResult.OK) return false;
                this.methodParametersXml = form.MethodParametersXml;
                return true;
            }
        }

        /// <summary>
        /// The XML kept from the last form closed with OK; null before any.
        /// </summary>
        public string GetMethodParametersXml()
        {
            return methodParametersXml;
        }
    }
}
