/*
 * Serializable icon description whose brush name is built from the style name.
 */
using System.Runtime.Serialization;

namespace RenroMex.Kernel.UI
{
	[DataContract]
	public class EntityIcon
	{
		public EntityIcon(string style)
		{
			this.Style = style;
			// For example, style "Warning" gives "WarningBrush", while a null or blank style gives
			// an empty brush. Setting Style later does not update Brush.
			this.Brush = string.IsNullOrWhiteSpace(style) ? string.Empty : string.Format("{0}Brush", Style);
		}

		[DataMember]
		public string Style { get; set; }
		[DataMember]
		public string Brush { get; set; }
	}
}
