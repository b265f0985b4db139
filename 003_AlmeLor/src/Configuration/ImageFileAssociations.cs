/*
 * Caches, per image format, a collection of shell associations built from that format's file
 * extensions, and keeps the chosen default verb in Settings. When a cached collection's default
 * association changes, the handler stores the new verb under the format's MIME type or format id.
 * It then forwards the event to DefaultAssociationChanged subscribers. Clear unhooks every cached
 * collection and empties the cache, so later calls rebuild them from settings.
 */
using System;
using System.Collections;
using Gardatra.Configuration;
using Gardatra.Drawing;

namespace AlmeLor.Configuration
{
	public class ImageFileAssociations
	{
		private ImageFileAssociations()
		{}

		private static Hashtable hashTable = new Hashtable();

		private static EventHandler defaultAssociationChanged;

		public static event EventHandler DefaultAssociationChanged
		{
			add { defaultAssociationChanged += value; }
			remove { defaultAssociationChanged -= value; }
		}

		public static FileAssociation Default
		{
			get
			{
				FileAssociationCollection associations = FromFormat(ImageFormat.Jpeg);
				FileAssociation jpegAssociation = associations[Constants.DefaultImageVerb];
				// Prefers the JPEG association for the default verb, falling back to its first
				// entry.
				return (jpegAssociation != null) ? jpegAssociation : associations[0];
			}
		}

		public static FileAssociationCollection FromFile(string fileName)
		{
			return FromFormat(ImageFormat.FromFile(fileName));
		}

		public static FileAssociationCollection FromFormat(ImageFormat format)
		{
			Settings settings					= Settings.Handler;
			string[] shellVerbs					= new string[] { "almelor.share" };
			FileAssociationCollection result	= (FileAssociationCollection)hashTable[format];
			if( result == null )
			{
				try
				{
					foreach( string extension in format.SupportedExtensions )
					{
						FileAssociationCollection suggestion;
						GdiPlusImageFormat gdiPlusFormat = format as GdiPlusImageFormat;
						if ( gdiPlusFormat != null )
							suggestion			= FileAssociationCollection.Create(extension,"image",settings.GetImageVerb(gdiPlusFormat.MimeType),shellVerbs);
						else
							suggestion			= FileAssociationCollection.Create(extension,"image",settings.GetImageVerb(format.FormatId.ToString()),shellVerbs);
						// Keeps the extension whose collection has the most entries; on a tie the
						// earlier one stays.
						if( result == null || suggestion.Count > result.Count )
							result = suggestion;
					}
					// If any step throws, including this one when a format has no extensions and
					// result is still null, nothing is cached and the next call tries again.
					result.DefaultAssociationChanged += new EventHandler(Associations_OnDefaultAssociationChanged);
					hashTable.Add(format,result);
				}
				catch
				{}
			}
			return result;
		}

		static private void Associations_OnDefaultAssociationChanged(object sender, EventArgs e)
		{
			// Finds the format whose collection raised the event. Formats that are neither GDI+
			// nor digital negative store no verb.
			foreach( DictionaryEntry item in hashTable )
			{
				FileAssociationCollection associations	= (FileAssociationCollection)sender;
				if( item.Value == associations )
				{
					GdiPlusImageFormat gdiPlusFormat					= item.Key as GdiPlusImageFormat;
					DigitalNegativeImageFormat digitalNegativeFormat	= item.Key as DigitalNegativeImageFormat;
					if ( gdiPlusFormat != null )
						Settings.Handler.SetImageVerb(gdiPlusFormat.MimeType,associations.DefaultAssociation.Verb);
					else if ( digitalNegativeFormat != null )
						Settings.Handler.SetImageVerb(digitalNegativeFormat.FormatId.ToString(),associations.DefaultAssociation.Verb);
					else
						break;
					break;
				}
			}
			// Subscribers are notified even when the sender is not found in the cache.
			if( defaultAssociationChanged != null )
				defaultAssociationChanged(sender,e);
		}

		public static void Clear()
		{
			foreach( FileAssociationCollection associations in hashTable.Values )
				associations.DefaultAssociationChanged -= new EventHandler(Associations_OnDefaultAssociationChanged);
			hashTable.Clear();
		}
	}
}
