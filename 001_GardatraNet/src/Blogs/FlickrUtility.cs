/*
 * Runs Flickr REST requests and turns a response whose root rsp has stat='fail' into a
 * FlickrPhotoBlogException. Any other reply is returned unchanged.
 */
using System.Xml;
using Gardatra.Net.Protocols;

namespace Gardatra.Net.Blogs
{
	internal sealed class FlickrUtility
	{
		private FlickrUtility()
		{
		}

		public static XmlDocument GetResponseDocument(RestRequest restRequest)
		{
			RestResponse response = (RestResponse)restRequest.GetResponse();
			XmlDocument xmlResponse = response.GetResponseDocument();

			ThrowIfError(xmlResponse);

			return xmlResponse;
		}

		private static void ThrowIfError(XmlDocument xmlResponse)
		{
			if (xmlResponse.SelectSingleNode("rsp[@stat='fail']") == null)
			{
				return;
			}
			
			XmlAttribute errorCodeAttribute = (XmlAttribute) xmlResponse.SelectSingleNode("rsp/err/@code");
			XmlAttribute messageAttribute = (XmlAttribute) xmlResponse.SelectSingleNode("rsp/err/@msg");

			// A missing code attribute becomes 0 and a missing msg becomes null, matching the
			// upload error path in the publisher.
			int errorCode = errorCodeAttribute != null ? XmlConvert.ToInt32(errorCodeAttribute.Value) : 0;
			string message = messageAttribute != null ? messageAttribute.Value : null;

			throw new FlickrPhotoBlogException(errorCode, message);
		}

		public static void CheckResponse(RestRequest restRequest)
		{
			// Used when only success matters. The parsed reply is discarded.
			GetResponseDocument(restRequest);
		}

		public static string ToString(bool value)
		{
			// Flickr boolean fields are sent as "1" or "0".
			return value ? "1" : "0";
		}
	}
}
