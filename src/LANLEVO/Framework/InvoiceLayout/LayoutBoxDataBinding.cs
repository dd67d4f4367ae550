/*
 * Connects a LayoutBox to a data source through a BindingSource and supplies the current row's
 * values to its TextItems. SetDataConnection sets source and member, caches the CurrencyManager
 * and its item property descriptors in _props, and rewires the list and position events.
 * BoundFieldToTextItem resolves a TextItem's DataMember to an index in _props and stores it with
 * the converter and type in the item's BoundField; BoundDataValueToTextItem later rereads the
 * value through that index. List and position changes call back into the owner, reloading _props
 * first when the descriptors themselves change.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout {
    internal class LayoutBoxDataBinding {

        /// <summary>
        /// BindingSource.
        /// </summary>
        public BindingSource BindingSource { get { return this._bindingSource; } }

        /// <summary>
        /// CurrencyManager.
        /// </summary>
        private CurrencyManager _currencyManager;

        /// <summary>
        /// LayoutBox.
        /// </summary>
        private LayoutBox _owner;

        /// <summary>
        /// PropertyDescriptorCollection.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
        private PropertyDescriptorCollection _props;

        /// <summary>
        /// BindingSource.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
        private BindingSource _bindingSource;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="owner"></param>
        public LayoutBoxDataBinding(LayoutBox owner) {

            // The BindingSource is created once and reused by every SetDataConnection call; no
            // events are wired until the first such call.
            this._owner = owner;

            // Create an instance of a BindingSource.
            this._bindingSource = new BindingSource();
        }

        /// <summary>
        /// 破棄します。
        /// </summary>
        public void Dispose() {
            // Handlers are removed first so the BindingSource stops calling back into the owner,
            // then every reference is dropped.
            this.UnWireEvents();

            this._currencyManager = null;
            this._owner = null;
            this._props = null;
            this._bindingSource = null;
        }

        /// <summary>
        /// TextItemにバインドします。失敗した時はfalse。
        /// </summary>
        /// <param name="textItem"></param>
        /// <returns></returns>
        public bool BoundFieldToTextItem(TextItem textItem) {
            if (textItem == null) {
                return false;
            }

            //まずは既定値を初期化します。
            DataBoundField wkDataBoundField = textItem.BoundField;
            // The bound state is reset before any check, so every early return leaves the item
            // unbound with index -1 and DataValue null.
            wkDataBoundField.IsDataBound = false;
            wkDataBoundField.BoundFieldIndex = -1;

            //BindingSourceの設定が不完全な時は抜けます。
            if (this._bindingSource == null || this._props == null || this._bindingSource.DataSource == null) {
                textItem.DataValue = null;
                textItem.BoundField = wkDataBoundField;
                return false;
            }

            //TextIetmとバインドするプロパティ名を検索します。
            int propsIndex = this.GetBoundFieldIndex(textItem.DataMember);
            // No match in the current descriptors, including an empty DataMember, leaves the item
            // unbound.
            if (propsIndex < 0) {
                textItem.DataValue = null;
                textItem.BoundField = wkDataBoundField;
                return false;
            }

            //TextItemに設定項目を反映します。
            wkDataBoundField.IsDataBound = true;
            // The index is meaningful only against the _props it came from;
            // bindingSource_ListChanged reloads _props on descriptor changes and asks the owner to
            // rebind through RefreshItemsBound.
            wkDataBoundField.BoundFieldIndex = propsIndex;
            wkDataBoundField.BoundFieldConverter = this._props[propsIndex].Converter;
            wkDataBoundField.ValueType = this._props[propsIndex].PropertyType;
            // BoundField is changed on a local and assigned back, which applies the change whether
            // BoundField is a value type or a reference type.
            textItem.BoundField = wkDataBoundField;

            //バインドされたValueを返します。
            textItem.DataValue = GetValue(textItem, this._bindingSource.Position);

            return true;
        }

        /// <summary>
        /// 現在値をTextItemにバインドします。
        /// </summary>
        /// <param name="textItem"></param>
        /// <returns></returns>
        public bool BoundDataValueToTextItem(TextItem textItem) {
            // Reuses the index stored by an earlier BoundFieldToTextItem call instead of searching
            // by name; an item never bound that way gets DataValue null.
            if (textItem == null) {
                return false;
            }

            //現在のBindingSource件数で例外が発生しないかチェックする。
            //大体、バインド対象のフィールドがない時・・・BindingSourceの件数が０の時がほとんど。
            if (!textItem.BoundField.IsDataBound || textItem.BoundField.BoundFieldIndex < 0 || _props == null) {
                textItem.DataValue = null;
                return false;
            }

            //バインドされたValueを返します。
            textItem.DataValue = GetValue(textItem, this._bindingSource.Position);

            return true;
        }

        /// <summary>
        /// BindingSourceを設定します。
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
        public void SetDataConnection(object dataSource, string dataMember) {

            // Unwiring before wiring keeps exactly one handler per event however often this is
            // called.
            this.UnWireEvents();

            // A null member is normalized to empty, which binds to the data source itself as the
            // list.
            if (dataMember == null) {
                dataMember = string.Empty;
            }

            this._bindingSource.DataSource = dataSource;
            this._bindingSource.DataMember = dataMember;

            this._currencyManager = this._bindingSource.CurrencyManager;
            // _props is null when there is no CurrencyManager, and both bind methods then report
            // failure.
            if (this._currencyManager != null) {
                this._props = this._currencyManager.GetItemProperties();
            } else {
                this._props = null;
            }

            this.WireEvents();
        }

        /// <summary>
        /// Tells whether the current binding can carry over to newDataSource: true when nothing is
        /// bound yet, false for a null source or an empty current DataMember, otherwise true only
        /// if the new source's list items expose a property named like DataMember, such as Orders
        /// for DataMember Orders.
        /// </summary>
        public bool ContainsDataMember(object newDataSource) {

            if (newDataSource != null) {
                if (this._currencyManager == null || this._props == null) {
                    return true;
                }

                // The member is looked up among the lists of the new source.
                if (!string.IsNullOrEmpty(this._bindingSource.DataMember) && ListBindingHelper.GetListItemProperties(newDataSource)[this._bindingSource.DataMember] != null) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// PropertyDescriptorCollectionの中から、指定したプロパティ名のインデックスを返します。
        /// </summary>
        /// <param name="dataFieldName"></param>
        /// <returns></returns>
        private int GetBoundFieldIndex(string dataFieldName) {
            // Returns the first descriptor whose name matches ignoring case under the invariant
            // culture, so customerName finds CustomerName; -1 when nothing matches, the name is
            // empty or no descriptors are loaded.
            if (this._props == null || string.IsNullOrEmpty(dataFieldName)) {
                return -1;
            }
            for (int i = 0; i < this._props.Count; i++) {
                if (string.Compare(this._props[i].Name, dataFieldName, true, CultureInfo.InvariantCulture) == 0) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// ListChangedイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bindingSource_ListChanged(object sender, ListChangedEventArgs e) {
            // Only added, removed or changed descriptors need _props reloaded and the items
            // rebound; any other change, such as items added or a reset, just refreshes the
            // displayed values.
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) {
                // Without a CurrencyManager a descriptor change refreshes nothing.
                if (this._currencyManager != null) {
                    this._props = this._currencyManager.GetItemProperties();
                    this._owner.RefreshItemsBound();
                }
            } else {
                this._owner.RefreshItems();
            }
        }

        /// <summary>
        /// PositionChangedイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bindingSource_PositionChanged(object sender, EventArgs e) {
            // Moving to another row only rereads values, since the stored indexes still apply.
            this._owner.RefreshItems();
        }

        /// <summary>
        /// 指定したTextItem、及びPositionでのValueを返します。
        /// </summary>
        /// <param name="textItem"></param>
        /// <param name="positionIndex"></param>
        /// <returns></returns>
        private object GetValue(TextItem textItem, int positionIndex) {
            // Position is -1 when the list is empty, which returns null here; otherwise the item's
            // stored BoundFieldIndex selects the descriptor that reads the row.
            if (this._props == null || this._bindingSource == null || this._bindingSource.List == null || positionIndex < 0) {
                return null;
            } else {
                return this._props[textItem.BoundField.BoundFieldIndex].GetValue(this._bindingSource.List[positionIndex]);
            }
        }

        /// <summary>
        /// イベントハンドラを破棄します。
        /// </summary>
        private void UnWireEvents() {
            if (this._bindingSource != null) {
                this._bindingSource.PositionChanged -= new EventHandler(this.bindingSource_PositionChanged);
                this._bindingSource.ListChanged -= new ListChangedEventHandler(this.bindingSource_ListChanged);
            }
        }

        /// <summary>
        /// イベントハンドラを設定します。
        /// </summary>
        private void WireEvents() {
            if (this._bindingSource != null) {
                this._bindingSource.PositionChanged += new EventHandler(this.bindingSource_PositionChanged);
                this._bindingSource.ListChanged += new ListChangedEventHandler(this.bindingSource_ListChanged);
            }
        }
    }
}
