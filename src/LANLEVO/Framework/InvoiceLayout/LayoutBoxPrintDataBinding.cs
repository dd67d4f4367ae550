using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout 
{
	internal class LayoutBoxPrintDataBinding {
		private CurrencyManager _currencyManager;
		private LayoutBox _owner;
		private PropertyDescriptorCollection _props;
		private BindingSource _bindingSource;

		public System.Windows.Forms.BindingSource BindingSource {
			get { return _bindingSource; }
		}

		public LayoutBoxPrintDataBinding(LayoutBox owner) {
			_owner = owner;
			_bindingSource = new BindingSource();
		}

		/// <summary>
		/// Unhooks the events before dropping references so the binding source stops calling back
		/// into a released owner.
		/// </summary>
		public void Dispose() {
			this.UnWireEvents();

			this._currencyManager = null;
			this._owner = null;
			this._props = null;
			this._bindingSource = null;
		}//end Dispose



		/// <summary>
		/// outputs true if successful. changes the data coming into the object outside of design time (for runtime and preview).
		/// </summary>
		public bool BoundPrintFieldToTextItem(TextItem textItem) {
			if (textItem == null) return false;
			var field = textItem.PrintBoundField;
			// Reset first so that every early return leaves the item marked unbound with index -1
			// and no value.
			field.IsDataBound = false;
			field.BoundFieldIndex = -1;

			if (this._bindingSource == null || this._props == null || this._bindingSource.DataSource == null) {
				textItem.PrintDataValue = null;
				// The field is assigned back because PrintBoundField may be a value type; changes
				// to the local copy are lost otherwise.
				textItem.PrintBoundField = field; return false;
			}//end if

			//else
			int fieldIndex = this.GetBoundFieldIndex(textItem.DataMember);
			if (fieldIndex < 0) {
				textItem.PrintDataValue = null;
				textItem.PrintBoundField = field; return false;
			}//end if

			//else
			field.IsDataBound = true;
			// The index is kept so BoundPrintDataValueToTextItem can read values by position later
			// without matching the name again; it goes stale if the property list changes, which
			// is why ListChanged rebinds every item.
			field.BoundFieldIndex = fieldIndex;
			field.BoundFieldConverter = this._props[fieldIndex].Converter;
			field.ValueType = this._props[fieldIndex].PropertyType;
			textItem.PrintBoundField = field;
			textItem.PrintDataValue = this.GetValue(textItem, this._bindingSource.Position);
			return true;
		}//end BoundPrintFieldToTextItem



		/// <summary>
		/// will not change the bound field outside of design time.
		/// </summary>
		public bool BoundPrintDataValueToTextItem(TextItem textItem) {
			if (textItem == null) return false;

			if (!textItem.PrintBoundField.IsDataBound || textItem.PrintBoundField.BoundFieldIndex < 0 || this._props == null) {
				textItem.PrintDataValue = null;
				return false;
			}//end if
			//else 

			//do not recheck index here. bound field index should never change at runtime.
			textItem.PrintDataValue = this.GetValue(textItem, this._bindingSource.Position);
			return true;
		}//end BoundPrintDataValueToTextItem


		public void SetDataConnection(object dataSource, string dataMember) {
			// Unhook before changing the source so setting DataSource and DataMember does not
			// raise refreshes against the old property list.
			this.UnWireEvents();

			if (dataMember == null) dataMember = String.Empty;

			this._bindingSource.DataSource = dataSource;
			this._bindingSource.DataMember = dataMember;
			this._currencyManager = this._bindingSource.CurrencyManager;

			// GetItemProperties is read once per connection and cached; reading a value by index
			// relies on this cache matching the list's current shape.
			if (this._currencyManager != null) this._props = this._currencyManager.GetItemProperties();
			else this._props = null;

			this.WireEvents();
		}//end SetDataConnection


		public bool ContainsDataMember(object newDataSource) {
			// A null source never contains the member, so clearing the source also clears the
			// member. The member is looked up among the lists of the new source.
			if (newDataSource != null) {
				if (this._currencyManager == null || this._props == null)
					return true;
				else if (!String.IsNullOrEmpty(this._bindingSource.DataMember) && ListBindingHelper.GetListItemProperties(newDataSource)[this._bindingSource.DataMember] != null)
					return true;
			}//end if
			return false;
		}//end ContainsDataMember




		//**        PRIVATE	   		           **>

		/// <summary>
		/// return -1 if it fails or if data field name is null or empty, or if _props is null. returns index if successful.
		/// </summary>
		private int GetBoundFieldIndex(string dataFieldName) {
			if (this._props == null || String.IsNullOrEmpty(dataFieldName)) return -1;

			for (int i = 0; i < this._props.Count; i++) {
				// Matching ignores case using the invariant culture, so "Amount" and "AMOUNT" find
				// the same field; the first match wins when names differ only by case.
				if (String.Compare(this._props[i].Name, dataFieldName, true, CultureInfo.InvariantCulture) == 0) return i;
			}//next i

			return -1;
		}//end GetBoundFieldIndex


		private void bindingSource_ListChanged(object sender, ListChangedEventArgs e) {
			// A schema change (a property added, changed or removed) needs a full rebind of the
			// items; any other list change only needs the current record's values read again.
			switch (e.ListChangedType) {
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorChanged:
				case ListChangedType.PropertyDescriptorDeleted:
					if (this._currencyManager != null) {
						this._props = this._currencyManager.GetItemProperties();
						this._owner.RefreshItemsPrintBound();
					}//end if
					break;

				default:
					this._owner.RefreshItemsCurrentPositionPrintValue();
					break;
			}//end switch
		}//end ListChanged


		private void bindingSource_PositionChanged(object sender, EventArgs e) {
			this._owner.RefreshItemsCurrentPositionPrintValue();
		}//end PositionChanged

		

		private object GetValue(TextItem textItem, int positionIndex) {
			// Position is -1 when the list is empty or has no current record, so this returns null
			// and the item shows no value.
			if (this._props == null || this._bindingSource == null || this._bindingSource.List == null || positionIndex < 0) return null;
			return this._props[textItem.PrintBoundField.BoundFieldIndex].GetValue(this._bindingSource.List[positionIndex]);
		}//end GetValue



		
		


		private void UnWireEvents() {
			if (this._bindingSource != null) {
				this._bindingSource.PositionChanged -= new System.EventHandler(this.bindingSource_PositionChanged);
				this._bindingSource.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.bindingSource_ListChanged);
			}//end if
		}//end UnWireEvents

		private void WireEvents() {
			if (this._bindingSource != null) {
				this._bindingSource.PositionChanged += new System.EventHandler(this.bindingSource_PositionChanged);
				this._bindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSource_ListChanged);
			}//end if
		}//end WireEvents
	}//end class
}//end namespace
