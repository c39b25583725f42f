// Stands in for QiHe's ExcelLibrary (QiHe.CodeLib.Pair): a cell's key, Left = row, Right = column.
namespace QiHe.CodeLib
{
    public struct Pair<TLeft, TRight>
    {
        public TLeft Left;
        public TRight Right;

        public Pair(TLeft left, TRight right)
        {
            Left = left;
            Right = right;
        }
    }
}
