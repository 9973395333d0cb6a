using System.Windows.Forms;
using MelneZa.Universal.Classes.Private;


namespace MelneZa.Universal.Classes{
	/// <summary>
	/// Summary description for XMLSimpleWork.
	/// </summary>
	public class XMLSimpleWork : CVisualFormsSettingsSaver{
		/// <summary>
		/// Public entry point for CVisualFormsSettingsSaver. It adds no behaviour of its own.
		/// </summary>
		public XMLSimpleWork(){}
	}
}
