using System;

namespace Gardatra.Windows.Forms.Themes {

    	/// <summary>
    	/// Specifies fill type constants.
    	/// </summary>
    	public enum FillType {
    		/// <summary>
    		/// Specifies that only solid colors should be used.
    		/// </summary>
    		Solid                               = 0,

    		/// <summary>
    		/// Specifies that vertical gradients and solid colors should be used.
    		/// </summary>
    		VerticalGradient                    = 1,

    		/// <summary>
    		/// Specifies that horizontal gradients and solid colors should be used.
    		/// </summary>
    		HorizontalGradient                  = 2,

    		/// <summary>
    		/// Specifies that radial gradients and solid colors should be used.
    		/// </summary>
    		RadialGradient                      = 3,

    		/// <summary>
    		/// Specifies that images should be tiled, as is the solid colors to be used.
    		/// </summary>
    		TileImage                           = 4
    	}

    	/// <summary>
    	/// Specifies the different thematic string properties.
    	/// </summary>
    	public enum StringProperty {
        	/// <summary>
        	/// Specifies a regular 'thematic_String' string property.
        	/// </summary>
    		String                              = 201,
    		/// <summary>
    		/// The remaining members are grouped by hundreds, so a new value should stay inside the
    		/// block of its neighbours and not reuse an existing number.
    		/// </summary>
    		ColorSchemes                        = 401,
    		Sizes                               = 402,
    		DisplayName                         = 601,
    		Tooltip                             = 602,
    		Company                             = 603,
    		Author                              = 604,
    		Copyright                           = 605,
    		Url                                 = 606,
    		Version                             = 607,
    		Description                         = 608,
    		/// <summary>
    		/// Values in this block sit apart from the general string block, so renumbering either
    		/// group changes the stored identity of every member in it.
    		/// </summary>
    		CssName                             = 1401,
    		XmlName                             = 1402,
    		Text                                = 3201
    	}

    	/// <summary>
    	/// Specifies the different thematic margins properties.
    	/// </summary>
    	public enum MarginsProperty {
        	/// <summary>
        	/// Specifies a regular 'thematic_Margins' margins property.
        	/// </summary>
    		Margins                             = 205,
    		/// <summary>
    		/// Margins for sizing, content and caption share the 3600 block; the regular Margins
    		/// value 205 stays outside it.
    		/// </summary>
    		SizingMargins                       = 3601,
    		ContentMargins                      = 3602,
    		CaptionMargins                      = 3603
    	}

    	/// <summary>
    	/// Specifies the different thematic integer list properties.
    	/// </summary>
    	public enum IntListProperty {
        	/// <summary>
        	/// Specifies a regular 'thematic_IntList' integer list property.
        	/// </summary>
    		IntList                             = 211
    	}

    	/// <summary>
    	/// Specifies the different thematic size properties.
    	/// </summary>
    	public enum SizeProperty {
        	/// <summary>
        	/// Specifies a regular 'thematic_Size' size property.
        	/// </summary>
    
    		Size                                = 207,
    		/// <summary>
    		/// System metric sizes share the 1200 block, which is separate from the plain Width and
    		/// Height values further down.
    		/// </summary>
    		SizingBorderWidth                   = 1201,
    		ScrollBarWidth                      = 1202,
    		ScrollBarHeight                     = 1203,
    		CaptionBarWidth                     = 1204,
    		CaptionBarHeight                    = 1205,
    		SmallCaptionBarWidth                = 1206,
    		SmallCaptionBarHeight               = 1207,
    		MenuBarWidth                        = 1208,
    		MenuBarHeight                       = 1209,
    		/// <summary>
    		/// Width and Height are numbered outside the system metric block, so they are not
    		/// consecutive with the sizing values above.
    		/// </summary>
    		Width                               = 2416,
    		Height                              = 2417
    	}

    	/// <summary>
    	/// Specifies the different thematic rect properties.
    	/// </summary>
    	public enum RectProperty {
        	/// <summary>
        	/// Specifies a regular 'thematic_Rect' rectangle property.
        	/// </summary>
    		Rect                                = 209,
    		/// <summary>
    		/// This is the only named rectangle besides the regular Rect value 205's neighbour 209.
    		/// </summary>
    		DefaultPaneSize                     = 5002
    	}

    	/// <summary>
    	/// Specifies the different thematic font properties.
    	/// </summary>
    	public enum FontProperty {
        	/// <summary>
        	/// Specifies a regular 'thematic_Font' font property.
        	/// </summary>
    		Font                                = 210,
    		/// <summary>
    		/// System fonts use the 800 block, while the glyph font uses 2601 and the regular Font
    		/// stays at 210.
    		/// </summary>
    		CaptionFont                         = 801,
    		SmallCaptionFont                    = 802,
    		MenuFont                            = 803,
    		StatusFont                          = 804,
    		MsgBoxFont                          = 805,
    		IconTitleFont                       = 806,
    		GlyphFont                           = 2601
    	}

    	/// <summary>
    	/// Specifies the various sizing types supported by a renderer for images and others.
    	/// </summary>
    	public enum SizingType {
    		/// <summary>
    		/// Zero is the default for an unset field, so TrueSize applies whenever no sizing type
    		/// is given.
    		/// </summary>
    		TrueSize                            = 0,
    		Stretch                             = 1,
    		Tile                                = 2
    	}

    	/// <summary>
    	/// Specifies the various image select types that configures a size class that
    	/// uses the DPI instead of size matching.
    	/// </summary>
    	public enum ImageSelectType {
    		/// <summary>
    		/// None is zero and therefore the default, which means neither size nor DPI selection
    		/// applies unless set.
    		/// </summary>
    		None                                = 0,
    		Size                                = 1,
    		Dpi                                 = 2
    	}

    	/// <summary>
    	/// Specifies the various True size caling types that configures a size class that
    	/// uses the DPI instead of size matching.
    	/// </summary>
    	public enum TrueSizesCalingType {
    		/// <summary>
    		/// This carries the same three numbers as ImageSelectType, but the types are distinct,
    		/// so converting between them needs an explicit cast.
    		/// </summary>
    		None                                = 0,
    		Size                                = 1,
    		Dpi                                 = 2
    	}

    	/// <summary>
    	/// Specifies the various glyph font sizing types that configures a size class that
    	/// uses the DPI instead of size matching.
    	/// </summary>
    	public enum GlyphFontSizingType {
    		/// <summary>
    		/// The numbers match ImageSelectType and TrueSizesCalingType, so a value cast between
    		/// these enumerations keeps its meaning only while the three stay in step.
    		/// </summary>
    		None                                = 0,
    		Size                                = 1,
    		Dpi                                 = 2
    	}

    	/// <summary>
    	/// Specifies the possible glyph types supported by themes.
    	/// </summary>
    	public enum GlyphType {
    		/// <summary>
    		/// Specifies that no glyphs are used to render a widget, and only
    		/// image are allowed.
    		/// </summary>
    		None                                = 0,

    		/// <summary>
    		/// Specifies that image glyphs are supported by themes, this enables
    		/// setting the WidgetImage, Size and MaskPercent properties.
    		/// </summary>
    		ImageGlyph                          = 1,

    		/// <summary>
    		/// Specifies that font glyphs are supported by themes, this enables
    		/// setting the Character and Font properties.
    		/// </summary>
    		FontGlyph                           = 2
    	}

    	/// <summary>
    	/// Specifies the different thematic directions for layouting, such as
    	/// for widgets that contains both image and text glyphs.
    	/// </summary>
    	public enum ImageLayout {
    		/// <summary>
    		/// Vertical is zero and so is the default layout when none is given.
    		/// </summary>
    		Vertical                            = 0,
    		Horizontal                          = 1
    	}

    	/// <summary>
    	/// Specifies the vertical alignment options for text.
    	/// </summary>
    	public enum VAlign {
    		/// <summary>
    		/// Top is zero and so is the default vertical alignment.
    		/// </summary>
    		Top                                 = 0,
    		Center                              = 1,
    		Bottom                              = 2
    	}

    	/// <summary>
    	/// Specifies the horizontal alignment options for text.
    	/// </summary>
    	public enum HAlign {
    		/// <summary>
    		/// Left is zero and so is the default horizontal alignment.
    		/// </summary>
    		Left                                = 0,
    		Center                              = 1,
    		Right                               = 2
    	}

    	/// <summary>
    	/// Specifies the different text grayness modes.
    	/// </summary>
    	public enum ThemeTextGrayMode {
        	/// <summary>
        	/// Specifies a normal text rendering option.
        	/// </summary>
    		Normal                              = 0,

        	/// <summary>
        	/// Specifies a grayed text rendering option, that draws text in
        	/// a grayed manner.
        	/// </summary>
    		Grayed                              = 1
    	}
    	
    
    	/// <summary>
    	/// Specifies the different shodow modes for text displayed
    	/// using theming capabilities.
    	/// </summary>
    	public enum TextShadowType {
        	/// <summary>
        	/// Specifies that no shadow should be rendered.
        	/// </summary>
    		None                                = 0,

        	/// <summary>
        	/// Specifies that a single shadow for the complete text should be rendered.
        	/// </summary>
    		Single                              = 1,

        	/// <summary>
        	/// Specifies that a seperate shadow for each character should be rendered.
        	/// </summary>
    		Continuous                          = 2
    	}
    
    
    	/// <summary>
    	/// Specifies the different bitwise border styles.
    	/// </summary>
    	[FlagsAttribute]
        public enum ThemeBorderStyles {
        	/// <summary>
        	/// Specifies a raised outer border style.
        	/// </summary>
    		RaisedOuter                         = 0x0001,
    
        	/// <summary>
        	/// Specifies a sunken outer border style.
        	/// </summary>
    		SunkenOuter                         = 0x0002,
    
        	/// <summary>
        	/// Specifies a raised inner border style.
        	/// </summary>
    		RaisedInner                         = 0x0004,
    
        	/// <summary>
        	/// Specifies a sunken inner border style.
        	/// </summary>
    		SunkenInner                         = 0x0008,
    
        	/// <summary>
        	/// Specifies an outer border style.
        	/// </summary>
    		Outer							    = SunkenOuter | RaisedOuter,
    
        	/// <summary>
        	/// Specifies an inner border style.
        	/// </summary>
    		Inner								= SunkenInner | RaisedInner,
    
        	/// <summary>
        	/// Specifies a raised border style.
        	/// </summary>
    		Raised								= RaisedOuter | RaisedInner,
    
        	/// <summary>
        	/// Specifies a sunken border style.
        	/// </summary>
    		Sunken								= SunkenOuter | SunkenInner,
    
        	/// <summary>
        	/// Specifies an etched border style.
        	/// </summary>
    		Etched								= SunkenOuter | RaisedInner,
    
        	/// <summary>
        	/// Specifies a bump border style.
        	/// </summary>
    		Bump								= RaisedOuter | SunkenInner
        }

    	/// <summary>
    	/// Specifies the different icon effects as supported by the theming system.
    	/// </summary>
        public enum IconEffect {
        	/// <summary>
        	/// Specifies that no effect should be applied.
        	/// </summary>
    		None,

        	/// <summary>
        	/// Specifies that an glowing effect should be applied.
        	/// </summary>
    		Glow,

        	/// <summary>
        	/// Specifies that a shadow effect should be applied.
        	/// </summary>
    		Shadow,

        	/// <summary>
        	/// Specifies that an pulsating effect should be applied.
        	/// </summary>
    		Pulse,

        	/// <summary>
        	/// Specifies that a native, premultiplied alpha shadow should be applied.
        	/// </summary>
    		Alpha
        }

}
