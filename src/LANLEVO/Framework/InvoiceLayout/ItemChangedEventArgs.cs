/*
 * Carries what changed on a layout item: the item, its ID, the property name and the kind of
 * change. Only this assembly can set the values; handlers read them.
 */
using System;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    public class ItemChangedEventArgs: EventArgs
    {
  string _property = string.Empty;
  public string Property
  {
    get { return _property; }
    internal set { _property = value; }
  }

  /// <summary>
  /// Reads as Added unless the sender sets another change type.
  /// </summary>
  ItemChangeType _itemChangedType = ItemChangeType.Added;
  public ItemChangeType ChangedType
  {
    get { return _itemChangedType; }
    internal set { _itemChangedType = value; }
  }

  LayoutItem _item;
  public LayoutItem Item
  {
    get { return _item; }
    internal set { _item = value; }
  }

  int _itemID;
  public int ItemID
  {
    get { return _itemID; }
    internal set { _itemID = value; }
  }

  
    }
}
