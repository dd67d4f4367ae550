/*
 * Binds layout text items to a list for printing through its own BindingSource, whose position
 * moves independently of any other BindingSource. It writes only each item's PrintBoundField and
 * PrintDataValue, while the column name still comes from the item's DataMember. SetDataConnection
 * caches the CurrencyManager and the item properties; BoundPrintFieldToTextItem turns the name
 * into an index and reads the current row. BoundPrintDataValueToTextItem rereads the row with the
 * stored index. Column changes re-cache the properties and call the owner's
 * RefreshItemsPrintBound; other list changes and position moves call
 * RefreshItemsCurrentPositionPrintValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>
    /// Holds the owner only for the event callbacks; Dispose unwires before clearing it.
    /// </summary>
    internal class LayoutBoxPrintDataBinding
    {
        #region フィールド
        /// <summary>リスト(Items)の行数と位置の追跡に責任を負います。</summary>
        private CurrencyManager _currencyManager = null;
        /// <summary>オーナを保持する変数</summary>
        private LayoutBox _owner = null;
        /// <summary>リスト(Items)で保持しているデータのプロパティ</summary>
        private PropertyDescriptorCollection _props = null;
        private BindingSource _bindingSource = null;
        #endregion

        #region プロパティ
        /// <summary>データソースに連結するために、データバインド対象とプロパティをキャッシュします。</summary>
        public BindingSource BindingSource { get { return _bindingSource; } }
        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>コンストラクタ</summary>
        /// <param name="owner">オーナ</param>
        public LayoutBoxPrintDataBinding(LayoutBox owner)
        {
            _owner = owner;
            _bindingSource = new BindingSource();
        }

        /// <summary>
        /// Unhooks first so no event reaches the owner, then clears all references.
        /// SetDataConnection afterwards would dereference the null BindingSource, while the print
        /// bind methods just return false.
        /// </summary>
        public void Dispose()
        {
            this.UnWireEvents();
            _currencyManager = null;
            _owner = null;
            _props = null;
            _bindingSource = null;
        }
        #endregion

        #region テキストアイテムのデータ連結／コピー
        /// <summary>BindingSourceのデータ連結を利用する属性です。</summary>
        /// <param name="textItem">テキストアイテム</param>
        /// <returns>成功はTrue、失敗はFalse</returns>
        public bool BoundPrintFieldToTextItem(TextItem textItem)
        {
            // バリデート
            if (textItem == null)
            {
                return false;
            }

            // データ連結情報を初期化
            DataBoundField bf = textItem.PrintBoundField;
            // Cleared up front so each failing path below leaves PrintBoundField unbound at index
            // -1 rather than keeping a stale index.
            bf.IsDataBound = false;
            bf.BoundFieldIndex = -1;

            // データ連結情報またはデータソースがない場合
            if (!(this._bindingSource != null && this._props != null) ||
                this._bindingSource.DataSource == null)
            {
                // データ連結情報を保存して終了
                textItem.PrintDataValue = null;       // PrintDataValueを初期化
                // Covers no connection yet, no cached properties and a null DataSource; the
                // cleared binding is saved before returning.
                textItem.PrintBoundField = bf;   // データ連結情報を保存
                return false;
            }

            // データ連結情報を代入
            int fieldIndex = GetBoundFieldIndex(textItem.DataMember); // 項目名からフィールドインデックスを取得
            // An empty DataMember or an unknown column name lands here.
            if (fieldIndex < 0)
            {
                // データ連結情報を保存して終了
                textItem.PrintDataValue = null;       // PrintDataValueを初期化
                textItem.PrintBoundField = bf;   // データ連結情報を保存
                return false;
            }
            bf.IsDataBound = true;
            bf.BoundFieldIndex = fieldIndex;
            // The converter and value type travel with the index so the printed value can be
            // converted without the descriptor.
            bf.BoundFieldConverter = this._props[fieldIndex].Converter;
            bf.ValueType = this._props[fieldIndex].PropertyType;

            // 現在位置のデータを代入して終了
            textItem.PrintBoundField = bf;
            // PrintBoundField is saved before the read because GetValue takes the index from it;
            // position -1 on an empty list yields null.
            textItem.PrintDataValue = GetValue(textItem, this._bindingSource.Position);

            return true;
        }
        #endregion

        #region データの取得
        /// <summary>テキストアイテムにデータを代入します。</summary>
        /// <param name="textItem">データを代入するテキストアイテム</param>
        /// <returns>成功はTrue、失敗はFalse</returns>
        public bool BoundPrintDataValueToTextItem(TextItem textItem)
        {
            // Trusts the index saved by BoundPrintFieldToTextItem and does no lookup, so a column
            // change needs a rebind first.
            if (textItem == null)
            {
                return false;
            }

            // データ連結属性／BindingSource／PropertyDescriptorCollectionがない場合
            if (!(textItem.PrintBoundField.IsDataBound && textItem.PrintBoundField.BoundFieldIndex >= 0) ||
                this._props == null)
            {
                // PrintDataValueをクリアして終了
                textItem.PrintDataValue = null;
                // Unbound item, unresolved name, or no cached properties.
                return false;
            }

            // 現在位置のデータを代入して終了
            textItem.PrintDataValue = GetValue(textItem, this._bindingSource.Position);

            return true;
        }
        #endregion

        #region データ連結をセット
        /// <summary>BindingSourceのデータ連結を設定します。</summary>
        /// <param name="dataSource">リストまたはオブジェクトのいずれか</param>
        /// <param name="dataMember">リストのフィールド</param>
        public void SetDataConnection(object dataSource, string dataMember)
        {
            // イベント削除
            this.UnWireEvents();

            // Events are off during the reassignment below, so a ListChanged raised while
            // DataSource and DataMember change never reaches the owner. Null becomes empty, which
            // binds the source itself.
            if (dataMember == null)
            {
                dataMember = string.Empty;
            }

            // BindingSourceのデータ連結を設定
            this._bindingSource.DataSource = dataSource;
            this._bindingSource.DataMember = dataMember;

            // CurrencyManagerを取得
            this._currencyManager = _bindingSource.CurrencyManager;
            // データを保持しているPropertyDescriptorを取得
            if (this._currencyManager != null)
            {
                this._props = this._currencyManager.GetItemProperties();
            }
            else
            {
                this._props = null;
            }

            // Subscribed only after unsubscribing, so calling this repeatedly keeps one handler
            // per event.
            this.WireEvents();
        }
        #endregion

        #region データメンバーを含んでいるかチェック
        /// <summary>DataSourceとDataMemberのデータ連結をチェックします。</summary>
        /// <param name="newDataSource">リストまたはオブジェクトのいずれか</param>
        /// <returns>問題がなければTrue</returns>
        public bool ContainsDataMember(object newDataSource)
        {
            // A null source never contains the member; a non-null one is looked up among its lists.
            if (newDataSource != null)
            {
                // Nothing cached to compare against yet, so any non-null source passes.
                if ((this._currencyManager == null) ||
                    (this._props == null))
                {
                    return true;
                }
                else
                {
                    // データを保持しているリストのフィールドが特定されている場合
                    if (!string.IsNullOrEmpty(this._bindingSource.DataMember) &&
                        ListBindingHelper.GetListItemProperties(newDataSource)[this._bindingSource.DataMember] != null)
                    {
                        // The current DataMember has to be a list property of newDataSource; an
                        // empty DataMember returns false.
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region PRIVATE
        /// <summary>項目名からフィールドインデックスを取得します。</summary>
        /// <param name="dataFieldName">項目名</param>
        /// <returns>フィールドインデックス、見つからなかった場合は-1が戻ります。</returns>
        private int GetBoundFieldIndex(string dataFieldName)
        {
            // バリデート
            if (this._props == null ||
                string.IsNullOrEmpty(dataFieldName))
            {
                return -1;
            }

            for (int i = 0; i < this._props.Count; i++)
            {
                // Names compare case-insensitively in the invariant culture and the first match
                // wins: properties Id, Qty give 1 for "QTY".
                if (string.Compare(this._props[i].Name, dataFieldName, true, CultureInfo.InvariantCulture) == 0)
                {
                    return i;
                }
            }

            return -1;
        }
        #endregion

        #region データ連結 --> BindingSource
        /// <summary>
        /// Column-level changes refresh the cached properties, whose indexes items hold, and call
        /// RefreshItemsPrintBound; any other change type calls
        /// RefreshItemsCurrentPositionPrintValue. Without a CurrencyManager column changes are
        /// ignored.
        /// </summary>
        private void bindingSource_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorAdded ||
                e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorDeleted ||
                e.ListChangedType == System.ComponentModel.ListChangedType.PropertyDescriptorChanged)
            {
                // フィールドが追加された or フィールドが削除された or フィールドが変更された
                if (this._currencyManager != null)
                {
                    this._props = this._currencyManager.GetItemProperties();
                    this._owner.RefreshItemsPrintBound();
                }
            }
            else
            {
                // リストの内容が変更された
                this._owner.RefreshItemsCurrentPositionPrintValue();
            }
        }
        #endregion

        #region カレント位置の変更 --> BindingSource
        /// <summary>BindingSource.PositionChangedイベント</summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータ</param>
        private void bindingSource_PositionChanged(object sender, EventArgs e)
        {
            // 再描画
            this._owner.RefreshItemsCurrentPositionPrintValue();
        }
        #endregion

        /// <summary>カレント位置からテキストアイテムに該当する値を取得します。</summary>
        /// <param name="textItem">データを代入するテキストアイテム</param>
        /// <param name="positionIndex">カレント位置</param>
        /// <returns>値が戻ります。</returns>
        private object GetValue(TextItem textItem, int positionIndex)
        {
            // バリデート
            if (this._props == null ||
                this._bindingSource == null ||
                this._bindingSource.List == null ||
                positionIndex < 0)
            {
                // An empty list has position -1, which returns null here instead of indexing the
                // list.
                return null;
            }

            // Row from the list at the position, column from the index in PrintBoundField.
            return this._props[textItem.PrintBoundField.BoundFieldIndex].GetValue(this._bindingSource.List[positionIndex]);
        }

        /// <summary>
        /// Detaching a handler that is not attached is a no-op, so Dispose and SetDataConnection
        /// can call this in any state.
        /// </summary>
        private void UnWireEvents()
        {
            if (this._bindingSource != null)
            {
                this._bindingSource.PositionChanged -= this.bindingSource_PositionChanged;  // カレント位置の変更 --> BindingSource
                this._bindingSource.ListChanged -= this.bindingSource_ListChanged;          // データ連結 --> BindingSource
            }
        }

        private void WireEvents()
        {
            if (this._bindingSource != null)
            {
                this._bindingSource.PositionChanged += this.bindingSource_PositionChanged;  // カレント位置の変更 --> BindingSource
                this._bindingSource.ListChanged += this.bindingSource_ListChanged;          // データ連結 --> BindingSource
            }
        }
    }
}
