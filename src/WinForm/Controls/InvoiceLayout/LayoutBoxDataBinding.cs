/*
 * Connects a LayoutBox's text items to a list through a WinForms BindingSource, so each item shows
 * its DataMember column from the row at the current position. SetDataConnection sets the source
 * and member and caches the CurrencyManager and the item property collection. BoundFieldToTextItem
 * resolves an item's DataMember to an index in that collection and stores it in the item's
 * BoundField. BoundDataValueToTextItem reuses the stored index to refresh DataValue. BindingSource
 * events call back into the owner, and a stored index only holds against the collection it was
 * resolved from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>
    /// Keeps the owner for the event callbacks, so the handlers must be unwired before the owner
    /// reference is dropped, as Dispose does.
    /// </summary>
    internal class LayoutBoxDataBinding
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
        public LayoutBoxDataBinding(LayoutBox owner)
        {
            _owner = owner;
            _bindingSource = new BindingSource();
        }

        /// <summary>
        /// Unwires first so the BindingSource can no longer call into the owner, then drops every
        /// reference. Call this last: SetDataConnection would dereference the nulled BindingSource,
        /// while the bind methods just return false.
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
        public bool BoundFieldToTextItem(TextItem textItem)
        {
            // バリデート
            if (textItem == null)
            {
                return false;
            }

            // データ連結情報を初期化
            DataBoundField bf = textItem.BoundField;
            // Reset before any check so every false return below leaves the item unbound with
            // index -1, never holding an index from an earlier connection.
            bf.IsDataBound = false;
            bf.BoundFieldIndex = -1;

            // データ連結情報またはデータソースがない場合
            if (!(this._bindingSource != null && this._props != null) ||
                this._bindingSource.DataSource == null)
            {
                // データ連結情報を保存して終了
                textItem.DataValue = null;       // DataValueを初期化
                // Reached before any SetDataConnection or with a null DataSource; the reset flags
                // are written back before returning.
                textItem.BoundField = bf;   // データ連結情報を保存
                return false;
            }

            // データ連結情報を代入
            int fieldIndex = GetBoundFieldIndex(textItem.DataMember); // 項目名からフィールドインデックスを取得
            // -1 comes from an empty DataMember or a name that is not among the cached properties.
            if (fieldIndex < 0)
            {
                // データ連結情報を保存して終了
                textItem.DataValue = null;       // DataValueを初期化
                textItem.BoundField = bf;   // データ連結情報を保存
                return false;
            }
            bf.IsDataBound = true;
            bf.BoundFieldIndex = fieldIndex;
            // Converter and property type are stored with the index so the item can convert or
            // format its value without the descriptor.
            bf.BoundFieldConverter = this._props[fieldIndex].Converter;
            bf.ValueType = this._props[fieldIndex].PropertyType;

            // 現在位置のデータを代入して終了
            textItem.BoundField = bf;
            // BoundField is stored first because GetValue reads the index from the item; an empty
            // list has position -1 and so gives null.
            textItem.DataValue = GetValue(textItem, this._bindingSource.Position);

            return true;
        }
        #endregion

        #region データの取得
        /// <summary>テキストアイテムにデータを代入します。</summary>
        /// <param name="textItem">データを代入するテキストアイテム</param>
        /// <returns>成功はTrue、失敗はFalse</returns>
        public bool BoundDataValueToTextItem(TextItem textItem)
        {
            // Uses the stored index without a name lookup, so after a column change
            // BoundFieldToTextItem must run again before this reads the right column.
            if (textItem == null)
            {
                return false;
            }

            // データ連結属性／BindingSource／PropertyDescriptorCollectionがない場合
            if (!(textItem.BoundField.IsDataBound && textItem.BoundField.BoundFieldIndex >= 0) ||
                this._props == null)
            {
                // DataValueをクリアして終了
                textItem.DataValue = null;
                return false;
            }

            // 現在位置のデータを代入して終了
            textItem.DataValue = GetValue(textItem, this._bindingSource.Position);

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

            // Handlers were unwired above, so any ListChanged raised while DataSource and
            // DataMember are reassigned does not reach the owner mid-change. A null member becomes
            // empty, which binds to the source itself.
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

            // Wired last and always after an unwire, so repeated calls never attach a handler
            // twice.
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
                // With nothing cached yet there is nothing to compare against, so any non-null
                // source is accepted.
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
                        // Otherwise the current DataMember must name a list property of
                        // newDataSource; an empty DataMember falls through to false.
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
                // Case-insensitive, invariant culture, first match wins: with properties Code,
                // Name, Price, the member "price" gives 2.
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
        /// Column changes re-read the properties, which can move or remove fields that items hold
        /// by index, and call RefreshItemsBound; every other change type calls RefreshItems. With
        /// no CurrencyManager a column change is ignored.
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
                    this._owner.RefreshItemsBound();
                }
            }
            else
            {
                // リストの内容が変更された
                this._owner.RefreshItems();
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
            this._owner.RefreshItems();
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
                // BindingSource reports -1 for an empty list, so that case returns null instead of
                // indexing the list.
                return null;
            }

            // Column from the item's stored index, row from the list at the position; the
            // descriptor reads that property off the row object.
            return this._props[textItem.BoundField.BoundFieldIndex].GetValue(this._bindingSource.List[positionIndex]);
        }

        /// <summary>
        /// Removing a handler that is not attached is a no-op, so this runs unconditionally before
        /// every rewire and in Dispose.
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
