/*
 * Declares managed views of MSHTML's COM interfaces for images, tables, rows, cells, documents,
 * elements, selections, styles and text ranges, so the editor can read and change the live HTML
 * DOM. A document yields its body and selection. The selection yields a text range or a control
 * range. Elements yield attributes, styles and parents, and tables yield row collections whose
 * rows yield cell collections. Items in those collections come back as object and must be cast to
 * one of these interfaces. Strings cross as BSTRs, and members typed object cross as VARIANTs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;
namespace mshtml
{
    /// <summary>
    /// Late-bound view of an img element: with InterfaceIsIDispatch each member is invoked through
    /// IDispatch by its DispId. The DispId, not the declaration order, picks the member, so
    /// changing a DispId changes which property is called.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F51C-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface DispHTMLImg
    {
        /// <summary>
        /// Returns whether an attribute was removed; the same DispId appears on the table and cell
        /// views, so each reaches the element's own removeAttribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(-2147417609)]
        bool removeAttribute([In, MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 1);
        /// <summary>
        /// border travels as a VARIANT (UnmanagedType.Struct), so whatever boxed type is assigned,
        /// int or string, becomes the variant's type.
        /// </summary>
        object border
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1004)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1004)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// vspace and hspace are plain ints, unlike border, so no VARIANT conversion is involved.
        /// </summary>
        int vspace
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1005)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1005)]
            set;
        }

        int hspace
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1006)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1006)]
            set;
        }

        /// <summary>
        /// src crosses as a BSTR in both directions.
        /// </summary>
        string src
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1003)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    /// <summary>
    /// Late-bound table view; border, cellSpacing, cellPadding and bgColor are all VARIANTs, so
    /// passing 2 or "2" sends different variant types.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F532-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface DispHTMLTable
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(-2147417609)]
        bool removeAttribute([In, MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 1);
        object border
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1002)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object cellSpacing
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1005)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object cellPadding
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1006)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1006)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object bgColor
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(-501)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(-501)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Rows come back as a collection whose items are object; cast each to DispHTMLTableRow or
        /// IHTMLTableRow to reach its cells.
        /// </summary>
        IHTMLElementCollection rows
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1016)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// With the default index -1 the DOM appends the row after the last one; the result is an
        /// IDispatch object that must be cast to a row interface before calling insertCell.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(1032)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object insertRow([In] int index = -1);
        /// <summary>
        /// The default -1 removes the last row, matching insertRow's default end position.
        /// </summary>
        [DispId(1033)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void deleteRow([In] int index = -1);
    }
    [ComImport]
    [Guid("3050F536-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    public interface DispHTMLTableCell
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(-2147417609)]
        bool removeAttribute([In, MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 1);
        /// <summary>
        /// rowSpan and colSpan are ints here, while bgColor below is a VARIANT like the table's.
        /// </summary>
        int rowSpan
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(2001)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(2001)]
            set;
        }

        int colSpan
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(2002)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(2002)]
            set;
        }

        object bgColor
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(-501)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(-501)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// noWrap is a bool, so it is set or cleared rather than given a value.
        /// </summary>
        bool noWrap
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(-2147413107)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(-2147413107)]
            set;
        }
    }
    /// <summary>
    /// Row view used for adding and removing cells; its cells property shares DispId 1002 with
    /// IHTMLTableRow.cells, so either interface reads the same collection from a row object.
    /// </summary>
    [ComImport]
    [Guid("3050F535-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DispHTMLTableRow
    {
        IHTMLElementCollection cells
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Default -1 appends the cell at the end of the row; the returned object is cast to
        /// DispHTMLTableCell to set spans or colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object insertCell([In] int index = -1);
        /// <summary>
        /// Default -1 removes the row's last cell.
        /// </summary>
        [DispId(1004)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void deleteCell([In] int index = -1);
    }
    /// <summary>
    /// Casting the document body to this interface gives createTextRange, a range over the body's
    /// content that can be searched with findText or collapsed to a point.
    /// </summary>
    [ComImport]
    [Guid("3050F1D8-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLBodyElement
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2013)]
        IHTMLTxtRange createTextRange();
    }
    /// <summary>
    /// Range of whole controls, returned by createRange when the selection type is "Control"; read
    /// it with item from 0 to length - 1.
    /// </summary>
    [ComImport]
    [Guid("3050F29C-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    [DefaultMember("item")]
    public interface IHTMLControlRange
    {
        /// <summary>
        /// DispId 0 is the default member, which is why item is also named in DefaultMember.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        IHTMLElement item([In] int index);
        int length
        {
            [DispId(1005)]
            get;
        }

    }
    /// <summary>
    /// Entry point into a loaded document, giving its body, editing mode, current selection and
    /// load state.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        IHTMLElement body
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1004)]
            get;
        }
        /// <summary>
        /// designMode is a string such as "On" or "Off"; setting "On" makes the whole document
        /// editable.
        /// </summary>
        string designMode
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1014)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1014)]
            set;
        }

        /// <summary>
        /// The selection object is re-read on each access, so it reflects the caret or highlight at
        /// that moment.
        /// </summary>
        IHTMLSelectionObject selection
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1017)]
            get;
        }

        /// <summary>
        /// readyState is text such as "loading" or "complete", so it is compared as a string.
        /// </summary>
        string readyState
        {
            [DispId(1018)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    /// <summary>
    /// Base element interface shared by every tag; cast the result to a more specific interface for
    /// tag-only members.
    /// </summary>
    [ComImport]
    [Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLElement
    {
        /// <summary>
        /// AttributeValue is a VARIANT, so numbers and strings keep their own types when stored.
        /// </summary>
        [DispId(-2147417611)]
        void setAttribute([In, MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In, MarshalAs(UnmanagedType.Struct)] object AttributeValue, [In] int lFlags = 1);
        /// <summary>
        /// The attribute returns as a VARIANT boxed in object, so the caller tests its runtime type
        /// before using it.
        /// </summary>
        [DispId(-2147417610)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object getAttribute([In, MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 0);
        [DispId(-2147417609)]
        bool removeAttribute([In, MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 1);
        string id
        {
            [DispId(-2147417110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-2147417110)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        string tagName
        {
            [DispId(-2147417108)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// parentElement lets code walk upward from an element.
        /// </summary>
        IHTMLElement parentElement
        {
            [DispId(-2147418104)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// style exposes only cssText here, the inline style as one string.
        /// </summary>
        IHTMLStyle style
        {
            [DispId(-2147418038)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Setting outerHTML replaces the element itself in the document, so the old element object
        /// no longer stands for what is shown.
        /// </summary>
        string outerHTML
        {
            [DispId(-2147417084)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-2147417084)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    /// <summary>
    /// Element collection used for table rows and cells; it can be walked with foreach or indexed
    /// with item.
    /// </summary>
    [ComImport]
    [Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    [DefaultMember("item")]
    public interface IHTMLElementCollection : IEnumerable
    {
        int length
        {
            [DispId(1500)]
            get;
            [DispId(1500)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum member; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach works.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// The first argument takes a name or a number; both parameters are optional VARIANTs, and
        /// the IDispatch result is cast to the needed element interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0)]
        object item([In, Optional, MarshalAs(UnmanagedType.Struct)] object name, [In, Optional, MarshalAs(UnmanagedType.Struct)] object index);
    }
    /// <summary>
    /// Image view alongside DispHTMLImg: alt and align are writable, while href is read-only.
    /// </summary>
    [ComImport]
    [Guid("3050F240-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLImgElement
    {
        string href
        {
            [DispId(2016)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        string alt
        {
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1002)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string align
        {
            [DispId(-2147418039)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-2147418039)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set; 
        }
    }
    /// <summary>
    /// The current selection in a document.
    /// </summary>
    [ComImport]
    [Guid("3050F25A-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLSelectionObject
    {
        /// <summary>
        /// Returns object because the range may be a text range or a control range; check type
        /// first, then cast to IHTMLTxtRange or IHTMLControlRange.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(1001)]
        object createRange();
        /// <summary>
        /// type is a string such as "None", "Text" or "Control", and it decides which cast of
        /// createRange is valid.
        /// </summary>
        string type
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1004)]
            get;
        }
    }
    /// <summary>
    /// Inline style of an element; assigning cssText replaces every inline declaration at once, so
    /// to change one, read, edit and write back.
    /// </summary>
    [ComImport]
    [Guid("3050F25E-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLStyle
    {
        string cssText
        {
            [DispId(-2147413013)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-2147413013)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    /// <summary>
    /// Row interface with only cells, returning the same collection as DispHTMLTableRow.cells.
    /// </summary>
    [ComImport]
    [Guid("3050F23C-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLTableRow
    {
        IHTMLElementCollection cells
        {
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    /// <summary>
    /// A span of document content used for selecting, searching, replacing and running editing
    /// commands.
    /// </summary>
    [ComImport]
    [Guid("3050F220-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLTxtRange
    {
        /// <summary>
        /// htmlText is read-only; markup is changed through pasteHTML instead.
        /// </summary>
        string htmlText
        {
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Setting text replaces the range's content with plain text, so any markup inside it is
        /// lost.
        /// </summary>
        string text
        {
            [DispId(1004)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1004)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A method here, unlike the property on IHTMLElement; it gives the element that encloses
        /// the whole range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1006)]
        IHTMLElement parentElement();
        /// <summary>
        /// With the default true the range shrinks to its start point; false shrinks it to its end.
        /// </summary>
        [DispId(1013)]
        void collapse([In] bool Start = true);
        /// <summary>
        /// select makes this range the visible selection in the document.
        /// </summary>
        [DispId(1024)]
        void select();
        /// <summary>
        /// Replaces the range's content with the given HTML, parsed in place.
        /// </summary>
        [DispId(1026)]
        void pasteHTML([In, MarshalAs(UnmanagedType.BStr)] string html);
        /// <summary>
        /// On a match the range moves onto the found text and true is returned; Count and Flags
        /// keep their declared defaults unless given.
        /// </summary>
        [DispId(1019)]
        bool findText([In, MarshalAs(UnmanagedType.BStr)] string String, [In] int Count = 1073741823, [In] int Flags = 0);
        /// <summary>
        /// Returns an opaque string marking the range's position.
        /// </summary>
        [DispId(1021)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getBookmark();
        /// <summary>
        /// queryCommandSupported and queryCommandEnabled let callers test a command before running
        /// execCommand.
        /// </summary>
        [DispId(1027)]
        bool queryCommandSupported([In, MarshalAs(UnmanagedType.BStr)] string cmdID);
        [DispId(1028)]
        bool queryCommandEnabled([In, MarshalAs(UnmanagedType.BStr)] string cmdID);
        /// <summary>
        /// showUI defaults to false and value is an optional VARIANT, so a plain command needs only
        /// its name.
        /// </summary>
        [DispId(1033)]
        bool execCommand([In, MarshalAs(UnmanagedType.BStr)] string cmdID, [In, Optional, DefaultParameterValue(false)] bool showUI, [In, Optional, MarshalAs(UnmanagedType.Struct)] object value);
    }
}
