using System.Web.UI;

[assembly: WebResource("BelneDex.resource.GraphicalCheckBox_unchecked.gif", "image/gif")]
[assembly: WebResource("BelneDex.resource.GraphicalCheckBox_checked.gif", "image/gif")]
[assembly: WebResource("BelneDex.resource.GraphicalCheckBox_gray.gif", "image/gif")]
