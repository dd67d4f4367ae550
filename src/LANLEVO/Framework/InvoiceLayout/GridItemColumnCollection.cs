/*
 * Holds a grid item's columns in display order and keeps each column's DisplayIndexInternal equal
 * to its list position. Add, Remove and Move change the list and then renumber. UpdateColumnsOrder
 * works the other way, sorting the list by each column's DisplayIndex. Added columns, and through
 * the GridItem setter all held columns, point back to this collection and its grid item, while
 * CopyTo builds a detached deep copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 表格子项列集合(按显示顺序排列)
    /// </summary>
    [Serializable]
    public class GridItemColumnCollection : IEnumerable<GridItemColumn>
    {
        private readonly List<GridItemColumn> _columns = new List<GridItemColumn>();

        private GridItem _gridItem;
        /// <summary>
        /// 所属表格子项;设置时同时设置每一列的所属表格和所属集合
        /// </summary>
        public GridItem GridItem
        {
            get { return _gridItem; }
            set
            {
                // Reattaching every column lets a detached copy from CopyTo be handed to a grid
                // item afterwards.
                _gridItem = value;
                foreach (GridItemColumn column in _columns)
                {
                    column.GridItem = value;
                    column.Columns = this;
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gridItem">所属表格子项</param>
        public GridItemColumnCollection(GridItem gridItem)
        {
            _gridItem = gridItem;
        }

        /// <summary>
        /// 列数
        /// </summary>
        public int Count
        {
            get { return _columns.Count; }
        }

        /// <summary>
        /// 按显示顺序取得列
        /// </summary>
        public GridItemColumn this[int index]
        {
            get { return _columns[index]; }
        }

        /// <summary>
        /// 在末尾添加列
        /// </summary>
        public void Add(GridItemColumn column)
        {
            column.GridItem = _gridItem;
            column.Columns = this;
            column.DisplayIndexInternal = _columns.Count;
            _columns.Add(column);
        }

        /// <summary>
        /// 删除列,其后的列前移
        /// </summary>
        public void Remove(GridItemColumn column)
        {
            // Removing a column that is not in the list changes nothing; otherwise the later
            // columns shift down, so removing B from A,B,C leaves A at 0 and C at 1.
            if (_columns.Remove(column))
            {
                for (int i = 0; i < _columns.Count; i++)
                    _columns[i].DisplayIndexInternal = i;
            }
        }

        /// <summary>
        /// 把列移动到指定的显示位置
        /// </summary>
        public void Move(GridItemColumn column, int displayIndex)
        {
            // For A,B,C, Move(C, 0) gives C,A,B numbered 0,1,2. A column not yet present is
            // inserted too, and a displayIndex beyond Count after the removal throws.
            _columns.Remove(column);
            _columns.Insert(displayIndex, column);
            for (int i = 0; i < _columns.Count; i++)
                _columns[i].DisplayIndexInternal = i;
        }

        /// <summary>
        /// 按显示顺序重新排列
        /// </summary>
        public void UpdateColumnsOrder()
        {
            // List.Sort is not stable, so columns with equal DisplayIndex may come out in either
            // order.
            _columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
        }

        /// <summary>
        /// 复制集合(深复制每一列,不属于任何表格)
        /// </summary>
        public GridItemColumnCollection CopyTo()
        {
            // The copy has no grid item, and its columns point to the copy, not to this
            // collection.
            GridItemColumnCollection copy = new GridItemColumnCollection(null);
            foreach (GridItemColumn column in _columns)
            {
                GridItemColumn newColumn = column.CopyTo();
                newColumn.Columns = copy;
                copy._columns.Add(newColumn);
            }
            return copy;
        }

        public IEnumerator<GridItemColumn> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _columns.GetEnumerator();
        }
    }
}
