/*
 * Mirrors the numeric property identifiers and value enumerations of the Windows visual styles
 * (uxtheme) API, so they can be cast to int and passed to theme property queries. The Bool, Color
 * and Enum property enums name which value to fetch. BackgroundType, BorderType and
 * ThemeContentAlignment interpret the integers returned for the matching EnumProperty members. The
 * values must stay exactly as declared, since each one is an identifier understood by the native
 * API.
 */
namespace Gardatra.Windows.Forms.Themes
{
  /// <summary>
  /// Interprets the integer returned when querying EnumProperty.BackgroundType (4001).
  /// </summary>
  public enum BackgroundType
  {
    ImageFile=0,
    BorderFill=1,
    None=2
  }
  
  /// <summary>
  /// Identifiers of boolean theme properties; Bool (203) is grouped here with the flag-style
  /// properties that follow.
  /// </summary>
  public enum BoolProperty
  {
    Bool=203,
    FlatMenus=1001,
    Transparent=2201,
    AutoSize=2202,
    BorderOnly=2203,
    Composited=2204,
    BackgroundFill=2205,
    GlyphTransparent=2206,
    GlyphOnly=2207,
    AlwaysShowSizingBar=2208,
    MirrorImage=2209,
    UniformSizing=2210,
    IntegralSizing=2211,
    SourceGrow=2212,
    SourceShrink=2213,
    UserPicture=5001
  }

  public enum BorderType
  {
    Rect=0,
    RoundRect=1,
    Ellipse=2
  }
  
  /// <summary>
  /// Identifiers of color theme properties.
  /// </summary>
  public enum ColorProperty
  {
    Color=204,
    /// <summary>
    /// Members 1601 to 1631 name the system colors a theme can override.
    /// </summary>
    ScrollBar=1601,
    Background=1602,
    ActiveCaption=1603,
    InactiveCaption=1604,
    Menu=1605,
    Window=1606,
    WindowFrame=1607,
    MenuText=1608,
    WindowText=1609,
    CaptionText=1610,
    ActiveBorder=1611,
    InactiveBorder=1612,
    Appworkspace=1613,
    Highlight=1614,
    HighlightText=1615,
    ButtonFace=1616,
    ButtonShadow=1617,
    GrayText=1618,
    ButtonText=1619,
    InactiveCaptionText=1620,
    ButtonHighlight=1621,
    DkShadow3D=1622,
    Light3D=1623,
    InfoText=1624,
    InfoBackground=1625,
    ButtonAlternateFace=1626,
    HotTracking=1627,
    GradientActiveCaption=1628,
    GradientInactiveCaption=1629,
    MenuHilight=1630,
    MenuBar=1631,
    /// <summary>
    /// Members 2001 to 2010 are the numbered from/to colors.
    /// </summary>
    FromColor1=2001,
    FromColor2=2002,
    FromColor3=2003,
    FromColor4=2004,
    FromColor5=2005,
    ToColor1=2006,
    ToColor2=2007,
    ToColor3=2008,
    ToColor4=2009,
    ToColor5=2010,
    /// <summary>
    /// From 3801 on come the colors of the drawn part itself: border, fill, text, edges, glow and
    /// shadows.
    /// </summary>
    BorderColor=3801,
    FillColor=3802,
    TextColor=3803,
    EdgeLightColor=3804,
    EdgeHighlightColor=3805,
    EdgeShadowColor=3806,
    EdgeDkShadowColor=3807,
    EdgeFillColor=3808,
    TransparentColor=3809,
    GradientColor1=3810,
    GradientColor2=3811,
    GradientColor3=3812,
    GradientColor4=3813,
    GradientColor5=3814,
    ShadowColor=3815,
    GlowColor=3816,
    TextBorderColor=3817,
    TextShadowColor=3818,
    GlyphTextColor=3819,
    GlyphTransparentColor=3820,
    FillColorHInt=3821,
    BorderColorHInt=3822,
    AccentColorHInt=3823,
    BlendColor=5003
  }
  
  /// <summary>
  /// Interprets the integer returned for EnumProperty.ContentAlignment (4006).
  /// </summary>
  public enum ThemeContentAlignment
  {
    Left=0,
    Center=1,
    Right=2
  }
  
  /// <summary>
  /// Identifiers whose results are enumerated values; for example BackgroundType (4001) yields a
  /// BackgroundType and BorderType (4002) a BorderType.
  /// </summary>
  public enum EnumProperty
  {
    BackgroundType=4001,
    BorderType=4002,
    FillType=4003,
    SizingType=4004,
    HAlign=4005,
    ContentAlignment=4006,
    VAlign=4007,
    OffsetType=4008,
    IconEffect=4009,
    TextShadowType=4010,
    ImageLayout=4011,
    GlyphType=4012,
    ImageSelectType=4013,
    GlyphFontSizingType=4014,
    TrueSizesCalingType=4015
  }
}
