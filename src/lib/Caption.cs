/*
 * CaptionAttribute attaches display text to enum fields, and GetCaption finds it by reflection on
 * the field named by the value's ToString. A value with no matching field, or a field without the
 * attribute, yields an empty string.
 */
namespace SpreadsheetManner.lib
{
    /// <summary>
    /// 画面に表示する文字列を保持する属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CaptionAttribute : Attribute
    {
        public CaptionAttribute(string caption)
        {
            Caption = caption;
        }
        public string Caption { get; set; }
    }

    /// <summary>
    /// 列挙型拡張メソッド
    /// </summary>
    static class TranslatorOptionsEx
    {
        /// <summary>
        /// 画面に表示する文字列を取得する
        /// </summary>
        /// <param name="value">対象の列挙型</param>
        /// <returns>表示文字列</returns>
        public static string GetCaption(this Enum value)
        {
            // A value that is not a declared member prints as a number, finds no field and falls
            // to the empty result.
            var field = value.GetType().GetField(value.ToString());
            if (field == null) return string.Empty;

            var attributes = field.GetCustomAttributes(typeof(CaptionAttribute), false) as CaptionAttribute[];
            if (attributes == null) return string.Empty;
            if (attributes.Length == 0) return string.Empty;

            return attributes[0].Caption;

        }
    }
}
