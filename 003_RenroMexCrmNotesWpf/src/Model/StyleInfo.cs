using System.Xml.Linq;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	/// <summary>
	/// One &lt;Style Target="…" Name="…" ElementStyleName="…" TemplateName="…"/&gt; entry of a
	/// property's style XML; absent attributes stay null.
	/// </summary>
	public class StyleInfo
	{
		public string Target { get; private set; }

		public string Name { get; private set; }

		public string ElementStyleName { get; private set; }

		public string TemplateName { get; private set; }

		public static StyleInfo Parse(XElement element)
		{
			return new StyleInfo
			{
				Target = (string)element.Attribute("Target"),
				Name = (string)element.Attribute("Name"),
				ElementStyleName = (string)element.Attribute("ElementStyleName"),
				TemplateName = (string)element.Attribute("TemplateName")
			};
		}
	}
}
