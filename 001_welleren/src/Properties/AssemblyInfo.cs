using System.Web.UI;

// The validator's error icons: blank placeholder images, served as web resources.
[assembly: WebResource("welleren.resource.errorprovider.gif", "image/gif")]
[assembly: WebResource("welleren.resource.errorprovider_anim.gif", "image/gif")]
