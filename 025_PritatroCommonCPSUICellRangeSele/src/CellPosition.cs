using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Infragistics.Windows.Editors;

namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
     /// <summary>
     /// Value type with non-negative row and column. The constructor throws
     /// ArgumentOutOfRangeException for negatives and the setters throw InvalidOperationException,
     /// so object initializers are checked too. default(CellPosition) is row 0, column 0.
     /// </summary>
     public struct CellPosition
     {
         private int row;
         private int column;

         [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
         public CellPosition(int row, int column)
         {
             if (row < 0) { throw new ArgumentOutOfRangeException("row"); }
             if (column < 0) { throw new ArgumentOutOfRangeException("column"); }
             this.row = row;
             this.column = column;
         }

         /// <summary>
         /// Gets or sets the row.
         /// </summary>
         /// <exception cref="System.InvalidOperationException">Thrown when the value is smaller than 0.</exception>
         public int Row
         {
             get { return row;}
             set 
             {
                 if (value < 0)
                     throw new InvalidOperationException();
                 row = value;
             }
         }

         /// <summary>
         /// Gets or sets the column.
         /// </summary>
         /// <exception cref="System.InvalidOperationException">Thrown when the value is smaller than 0.</exception>
         public int Column
         {
             get { return column; }
             set
             {
                 if (value < 0)
                     throw new InvalidOperationException();
                 column = value;
             }
         }

         public override string ToString()
         {
             // Column comes first, so row 2, column 5 prints as "[5,2]".
             return string.Format(CultureInfo.CurrentCulture, "[{0},{1}]", column, row);
         }
     }
}
