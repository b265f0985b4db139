/*
 * Asks the photo service for the account's upload status with one signed REST call and stores the
 * bandwidth allowance and the per-file size limit in the session's fields. The request is built,
 * signed and sent here, and the reply is read as XML.
 */
using System.Xml;
using Gardatra.Net.Protocols;

namespace Gardatra.Net.Blogs
{
	public partial class FlickrPhotoBlogSession
	{
		/// <summary>
		/// Reads the monthly upload allowance (StorageUsage, in KB) and the largest file
		/// accepted (UploadLimit, in KB) with a signed flickr.people.getUploadStatus call.
		/// </summary>
		private void LoadStatistics()
		{
			RestRequest getUploadStatusRequest = RestRequest.Create(ServiceUrl, "flickr.people.getUploadStatus");

			if (Proxy != null)
			{
				getUploadStatusRequest.Proxy = Proxy;
			}

			getUploadStatusRequest.AddParameter("api_key", FlickrApiKey);
			getUploadStatusRequest.AddParameter("auth_token", token);
			// The signed string is the shared secret followed by each parameter name and its
			// value, in name order (api_key, auth_token, method). A parameter added to the request
			// must also go into this string at its sorted place.
			getUploadStatusRequest.AddParameter("api_sig", GetMD5Hash(FlickrSharedSecret + "api_key" + FlickrApiKey +
				"auth_token" + token + "methodflickr.people.getUploadStatus"));

			XmlDocument statusResponse = FlickrUtility.GetResponseDocument(getUploadStatusRequest);

			XmlElement bandwidthElement = (XmlElement) statusResponse.SelectSingleNode("rsp/user/bandwidth");
			// When the element or the attribute is absent, the field keeps its earlier value. A
			// bandwidth element that lacks either attribute makes XmlConvert throw.
			if (bandwidthElement != null)
			{
				storageUsage = new Progress(XmlConvert.ToInt32(bandwidthElement.GetAttribute("maxkb")),
					XmlConvert.ToInt32(bandwidthElement.GetAttribute("usedkb")));
			}

			XmlAttribute fileSizeAttribute = (XmlAttribute) statusResponse.SelectSingleNode("rsp/user/filesize/@maxkb");
			if (fileSizeAttribute != null)
			{
				uploadLimit = XmlConvert.ToInt32(fileSizeAttribute.Value);
			}
		}
	}
}
