/*
 * Row positions in the property grid; member order sets row order.
 */
namespace SpreadsheetManner
{
    /// <summary>
    /// プロパティ一覧の行番号
    /// </summary>
    internal enum GridPropertyRowIndex
    {
        Title,
        Subject,
        Author,
        LastModifiedBy,
        Modified,
        Company
    }
}
