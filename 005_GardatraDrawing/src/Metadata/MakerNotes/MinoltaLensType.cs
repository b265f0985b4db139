/*
 * Maps lens identifiers to names, and several names share one value, such as the three Tamron
 * lenses at 0x80. Because of those shared values, turning a number back into a name through
 * Enum.ToString or Enum.GetName yields only one of the matching names, and .NET does not define
 * which one. Values mix decimal and hex literals: 0x1B is 27, which places MinoltaAF80mmF1_4G
 * between 25 and 28.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum MinoltaLensType
    {
        MinoltaAF80To200mm_F2_8G = 1,
        MinoltaAF28To70mmF2_8G = 2,
        MinoltaAF24To85mmF3_5To4_5 = 6,
        MinoltaAF100To400mmF4_5To6_7D = 7,
        MinoltaAF300F4G = 11,
        MinoltaAF100mmF2_8Soft = 12,
        MinoltaAF400mmF4_5G = 15,
        MinoltaAF17To35mmF3_5G = 16,
        MinoltaAF35mmF1_4 = 19,
        MinoltaSTF135mmF2_8T4_5 = 20,
        MinoltaAF200mmF4GMacro = 23,
        MinoltaAF24To105mmF3_5To4_5D = 24,
        /// <summary>
        /// Shares 24 with the line above, so Sigma18To50mmF2_8 and MinoltaAF24To105mmF3_5To4_5D are
        /// the same enum value and compare equal.
        /// </summary>
        Sigma18To50mmF2_8 = 24,
        MinoltaAF100To300mmF4_5To5_6D = 25,
        MinoltaAF80mmF1_4G = 0x1B,
        MinoltaAF100mmF2_8MacroD = 28,
        MinoltaAF75To300mmF4_5To5_6D = 29,
        MinoltaAF28To80mmF3_5To5_6D = 30,
        MinoltaAF50mmF2_8MacroD = 0x1F,
        MinoltaAF50mmF3_5Macro = 0x1F,
        MinoltaAF100To400mmF4_5To6_7Dx1_5 = 0x20,
        MinoltaAF70To200mmF2_8G_Ssm = 0x21,
        MinoltaAF85mmF1_4GDLimited = 0x23,
        MinoltaAF17To35mmF2_8To4D = 0x26,
        MinoltaAF28To75mmF2_8D = 0x27,
        MinoltaAF_DT18To70mmF3_5To5_6D = 40,
        Tamron18To200mmF3_5To6_3 = 0x80,
        Tamron28To200mmF3_5To6_3 = 0x80,
        Tamron80To300mmF3_5To6_3 = 0x80,
        /// <summary>
        /// From here values jump to the 0x63xx to 0x66xx range, and the largest value, 0xB2AD, is
        /// shared by the last two names.
        /// </summary>
        MinoltaAF50mmF1_7Ex = 0x639D,
        Tokina19To35mmF3_5To4_5 = 0x63B1,
        Tokina28To70mmF2_8ATX = 0x63B1,
        MinoltaAF35To105mmF3_5To4_5 = 0x63C5,
        /// <summary>
        /// 0x63cf is written in lower case here; it is the same value as 0x63CF and is shared with
        /// the next line.
        /// </summary>
        MinoltaAF70To210mmF4Macro = 0x63cf,
        Sigma70To210mmF4To5_6Apochromatic = 0x63cf,
        MinoltaAF24To50mmF4 = 0x63ED,
        Sigma70To300mmF4To5_6 = 0x640B,
        Sigma300mmF4ApochromaticMacro = 0x640B,
        MinoltaAF50mmF1_4New = 0x6415,
        MinoltaAF300mmF2_8G = 0x641F,
        MinoltaAF50mmF2_8Macro = 0x6429,
        MinoltaAF24mmF2_8 = 0x643D,
        MinoltaAF500mmF8Reflex = 0x6479,
        MinoltaAF16mmF2_8FishEye = 0x64B5,
        Sigma8mmF4FishEye = 0x64B5,
        MinoltaAF20mmF2_8 = 0x64BF,
        MinoltaAF100mmF2_8MacroDEx = 0x64D3,
        Tamron90mmF2_8Macro = 0x64D3,
        Sigma180mmF5_6Macro = 0x64D3,
        Tamron24To135mmF3_5To5_6 = 0x6502,
        Tokina80To200mmF2_8 = 0x6523,
        MinoltaAF85mmF1_4GD = 0x6541,
        MinoltaAF200mmF2_8G = 0x654B,
        MinoltaAF28mmF2 = 0x6569,
        MinoltaAF100mmF2 = 0x657D,
        MinoltaAF100To300mmF4_5To5_6DEx = 0x65CD,
        MinoltaAF300mmF2_8GEx = 0x65E1,
        MinoltaAF200mmF2_8GD = 0x6609,
        MinoltaAF50mmF1_7 = 0x6613,
        MinoltaAF35To80mmF4To5_6 = 0x6681,
        MinoltaAF200mmF2_8Gx2 = 0xB2AD,
        Tokina300mmF2_8x2 = 0xB2AD
    }
}
