/*
 * Builds help-page addresses by appending a query string to the configured help base address.
 * Every overload forwards to the three-argument version, filling the missing category or topic
 * with Default and the missing anchor with None. That version chooses which of topic and anchor
 * appear, so default values never show up in the query.
 */
using System;
using System.Globalization;

using AlmeLor.Configuration;

namespace AlmeLor.Client.Helpers
{
	public sealed class HelpHelper
	{
		private HelpHelper()
		{
		}

		public static Uri GetHelpUrl()
		{
			return GetHelpUrl( HelpCategory.Default, HelpTopic.Default, HelpAnchor.None );
		}
		public static Uri GetHelpUrl( HelpAnchor anchor )
		{
			return GetHelpUrl( HelpCategory.Default, HelpTopic.Default, anchor );
		}
		public static Uri GetHelpUrl( HelpTopic topic )
		{
			return GetHelpUrl( HelpCategory.Default, topic, HelpAnchor.None );
		}
		public static Uri GetHelpUrl( HelpTopic topic, HelpAnchor anchor )
		{
			return GetHelpUrl( HelpCategory.Default, topic, anchor );
		}
		public static Uri GetHelpUrl( HelpCategory category, HelpTopic topic )
		{
			return GetHelpUrl( category, topic, HelpAnchor.None );
		}
		public static Uri GetHelpUrl( HelpCategory category, HelpTopic topic, HelpAnchor anchor )
		{
			string suffix;

			// Branches run from most to least default. For example, a default category and topic
			// with a real anchor gives "/?anchor=…&lang=…", and any non-default category writes
			// the topic as "category%2ftopic", an encoded slash.
			if( category == AlmeLor.Configuration.HelpCategory.Default && topic == HelpTopic.Default && anchor == HelpAnchor.None )
				suffix = string.Format( CultureInfo.InvariantCulture, "/?lang={0}", CultureInfo.CurrentUICulture.Name );
			else if( category == AlmeLor.Configuration.HelpCategory.Default && topic == HelpTopic.Default )
				suffix = string.Format( CultureInfo.InvariantCulture, "/?anchor={0}&lang={1}", anchor, CultureInfo.CurrentUICulture.Name );
			else if( category == AlmeLor.Configuration.HelpCategory.Default && anchor == HelpAnchor.None )
				suffix = string.Format( CultureInfo.InvariantCulture, "/?topic={0}&lang={1}", topic, CultureInfo.CurrentUICulture.Name );
			else if( category == AlmeLor.Configuration.HelpCategory.Default )
				suffix = string.Format( CultureInfo.InvariantCulture, @"/?topic={0}&anchor={1}&lang={2}", topic, anchor, CultureInfo.CurrentUICulture.Name );
			else
				suffix = string.Format( CultureInfo.InvariantCulture, @"/?topic={0}%2f{1}&anchor={2}&lang={3}", category, topic, anchor, CultureInfo.CurrentUICulture.Name );

			// The whole suffix is lower-cased, including enum names and the culture name, so a
			// culture of "fr-FR" is sent as "fr-fr".
			return new Uri( Constants.HelpUrl.AbsoluteUri + suffix.ToLower( CultureInfo.InvariantCulture ) );
		}
	}
}
