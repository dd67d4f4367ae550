/*
 * Carries a layout item's value, its format string and the type it should become to a formatting
 * handler.
 */
using System;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    public class ItemValueFormattingEventArgs : EventArgs
    {
       System.Type _desiredType;
  public System.Type DesiredType
  {
    get { return _desiredType; }
    internal set { _desiredType = value; }
  }

  object _value;
  public object Value
  {
    get { return _value; }
    internal set { _value = value; }
  }

  string _format;
  public string Format
  {
    get { return _format; }
    internal set { _format = value; }
  }

  /// <summary>
  /// Result is the only property a handler can set, and it is how the formatted value goes back to
  /// the caller.
  /// </summary>
  object _result;
  public object Result
  {
    get { return _result; }
    set { _result = value; }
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
