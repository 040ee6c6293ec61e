/*
 * A static toolkit for the plotting code. It splits x/y lists into runs of points and builds thin
 * line geometries and text bounds. It also copies dependency properties, searches the visual tree,
 * builds enum menus, measures elements, copies an element to the clipboard as a bitmap, prints it,
 * and appends timestamped lines to log files in the temp folder. Two pieces of static state are
 * shared: the Stopwatch and the last-elapsed value used by Watch, which logs through Logit, and
 * one Random instance. Every Rand overload and both random brush builders draw from that instance,
 * and RandSeed replaces it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace Talrelor.UI.Plotting {

  public static class Helpers {
    public static readonly Size InfiniteSize = 
           new Size( double.PositiveInfinity, double.PositiveInfinity );
    /// <summary>
    /// A finite measuring constraint of a million units each way, large enough not to limit
    /// ordinary plot elements; both Measure overloads pass it.
    /// </summary>
    private static Size bigSize = new Size( 1e6, 1e6 );

    /// <summary>
    /// Removes from the end so no RemoveAt call has to shift the remaining items; an empty list is
    /// left as is.
    /// </summary>
    public static void RemoveAll( this IList list ) {
      while ( list.Count > 0 ) {
        list.RemoveAt( list.Count - 1 );
      }
    }

    //----------------------------------------------------------------------------

    public static List<DataPoints> CreateDataPoints(
        IList<double> x, IList<double> y ) {
      // Returns null rather than an empty list for null inputs, an empty x, or lists of different
      // lengths, so callers must check for null.
      if ( null == x || null == y || 0 == x.Count || x.Count != y.Count )
        return null;

      DataPoints points = null;                     // current segment
      List<DataPoints> segments = null;             // complete line

      // Splits the pairs into runs of consecutive valid points. For x = [1,2,3,4] and y =
      // [5,b,7,8], where b fails IsValidNumber, the result is [(1,5)] and [(3,7),(4,8)].
      for ( int i = 0; i < x.Count; ++i ) {
        bool valid = MathUtils.IsValidNumber( x[i] ) &&
                     MathUtils.IsValidNumber( y[i] );
        if ( valid ) {
          if ( null == points )
            points = new DataPoints();
          DataPoint pt = new DataPoint( x[i], y[i] );
          points.Add( pt );
        }
        // A run ends at each invalid pair or at the last index. Consecutive invalid pairs add
        // nothing because points is already null. If every pair is invalid, segments stays null
        // and null is returned.
        if ( !valid || i == x.Count-1 ) {
          if ( null != points ) {
            if ( null == segments )
              segments = new List<DataPoints>();
            segments.Add( points );
            points = null;
          }
        }
      }
      return segments;
    }

    /// <summary>
    /// Recurses into nested groups, so every leaf geometry ends up on its own line with a trailing
    /// newline. A geometry that is not a group gives its ToString text with no newline. geo must
    /// not be null.
    /// </summary>
    public static string GetAsString( Geometry geo ) {
      string s = "";
      GeometryGroup group = geo as GeometryGroup;
      if ( null == group  ) {
        s = geo.ToString();
      } else {
        foreach ( Geometry p in group.Children ) {
          s += GetAsString(p);
          s += "\n";
        }
      }
      return s;
    }

    public static string Format( double value ) {
      // General format with four significant digits in the current culture, e.g. 3.14159 gives
      // "3.142" and 123456 gives "1.235E+05".
      return value.ToString( "g4" );
    }

    /// <summary>
    /// The ref this parameter makes the rounding change the caller's Thickness struct in place; a
    /// plain this parameter would only round a copy. Math.Round with no mode rounds midpoints to
    /// even.
    /// </summary>
    public static void Round( ref this Thickness thickness, int digits ) {
      thickness.Left   = Math.Round( thickness.Left, digits );
      thickness.Top    = Math.Round( thickness.Top, digits );
      thickness.Right  = Math.Round( thickness.Right, digits );
      thickness.Bottom = Math.Round( thickness.Bottom, digits );
    }

    /// <summary>Returns the bounds of the characters themselves</summary>
    /// <seealso cref="FormattedText.OverhangLeading"/>
    public static Rect Bounds( this FormattedText text ) {
      // bottom
      double bottom = text.Height + text.OverhangAfter;
      // top
      double top = bottom - text.Extent;
      // right
      double right = text.Width - text.OverhangLeading - text.OverhangTrailing;
      // Width here is the value held in right, the layout width minus both overhangs. For Height
      // 20, OverhangAfter -4 and Extent 14, bottom is 16 and top is 2.
      return new Rect( text.OverhangLeading, top, right, text.Extent );
    }

    /// <summary>
    /// Draws the line as a filled rectangle from x1 to x2 that is thickness tall. Above 1.5 units
    /// the band is centered on y: y=10 with thickness 4 spans 8 to 12. Thinner lines keep their top
    /// edge at y. The Rect constructor orders the two points, so x1 may exceed x2.
    /// </summary>
    public static RectangleGeometry GetHorizontalLineGeometry( 
      double x1, double x2, double y, double thickness ) {
      if ( thickness > 1.5 )
        y -= thickness * 0.5;

      // Define the line
      Point pt1 = new Point( x1, y );
      Point pt2 = new Point( x2, y );

      return new RectangleGeometry(
        new Rect( pt1,pt2 ) { Height = thickness } );
    }

    /// <summary>
    /// The vertical counterpart of the method above. For x=5 and thickness 3 the band runs from 3.5
    /// to 6.5; lines of 1.5 or less keep their left edge at x.
    /// </summary>
    public static RectangleGeometry GetVerticalLineGeometry( 
      double y1, double y2, double x, double thickness ) {
      if ( thickness > 1.5 )
        x -= thickness * 0.5;

      // Define the line
      Point pt1 = new Point( x, y1 );
      Point pt2 = new Point( x, y2 );

      return new RectangleGeometry(
        new Rect( pt1,pt2 ) { Width = thickness } );
    }

    // from http://code.msdn.microsoft.com/wpf/Change-the-resolution-of-a56b3ec1#content
    /// <summary>Return the resolution of the visual, or (120,120) if it has no presentation source.</summary>
    public static Point GetResolution( Visual visual ) {
      Point dpi = new Point( 120, 120 );    // assumed default

      PresentationSource source = PresentationSource.FromVisual(visual);
      if ( null == source )
        return dpi;

      CompositionTarget target = source.CompositionTarget;
      // TransformToDevice maps device-independent units (1/96 inch) to device pixels. Transforming
      // 96 units and subtracting the transformed origin cancels any offset and leaves pixels per
      // inch, e.g. a scale of 1.25 gives 120.
      Matrix matrix = target.TransformToDevice;
      MatrixTransform transform = new MatrixTransform(matrix);

      Point p1 = new Point(0, 0);
      p1 = transform.Transform(p1);

      Point p2 = new Point(96, 96);
      p2 = transform.Transform(p2);

      dpi.X = p2.X - p1.X;
      dpi.Y = p2.Y - p1.Y;
      return dpi;
    }

    
    //----------------------------------------------------------------
    /// <summary>Copy local properties from the source object to the target.</summary>
    public static void CopyProperties( DependencyObject source,
      DependencyObject target ) {
      // Walks only the values set locally on source, not inherited, styled or default ones. The
      // text of a TextBlock and any read-only property are skipped.
      LocalValueEnumerator props = source.GetLocalValueEnumerator();
      if ( props.Count > 0 ) {
        while ( props.MoveNext() ) {
          DependencyProperty id = props.Current.Property;
          if ( id == TextBlock.TextProperty ) // skip a few properties
            continue;
          if ( !id.ReadOnly )
            target.SetValue( id, props.Current.Value );
        }
      }
    }

    /// <summary>Copy local properties from the source object to the target.</summary>
    public static void CopyAllProperties( DependencyObject source,
      DependencyObject target ) {
      // see above
      LocalValueEnumerator props = source.GetLocalValueEnumerator();
      // Same as CopyProperties, but TextBlock text is copied too; only read-only properties are
      // skipped.
      if ( props.Count > 0 ) {
        while ( props.MoveNext() ) {
          DependencyProperty id = props.Current.Property;
          if ( !id.ReadOnly )
            target.SetValue( id, props.Current.Value );
        }
      }
    }

    public static string FontName {
      // Fallback face used by GetFormattedText when no font name is given.
      get { return "Segoe UI"; }
    }

    public static FormattedText GetFormattedText( string text, 
           string fontName, double fontSize, Brush foreground ) {
      // A null or empty name falls back to FontName; the text is always laid out left to right in
      // the current culture.
      if ( null == fontName || fontName.Length < 1 )
        fontName = FontName;

      //See: http://msdn.microsoft.com/en-us/library/bb613540.aspx
      //http://msdn.microsoft.com/en-us/library/ms743874.aspx
      //http://msdn.microsoft.com/en-us/library/system.windows.media.formattedtext.aspx
      return new FormattedText(
        text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
            new Typeface( fontName ), fontSize, foreground );
    }

    public static Brush GetRandomBrush() {
      // Picks a gradient or a solid brush with equal odds from the shared generator, so after
      // RandSeed the sequence of brushes repeats.
      if ( Rand() < 0.5 )
        return GetRandomLinearGradientBrush();
      else
        return GetRandomSolidColorBrush();
    }    

    /// <summary>Get a brush, no need to freeze it. DOES FREEZE IT, HOWEVER.</summary>
    public static Brush GetBrush( Color color ) {
      Brush b = new SolidColorBrush( color );
      // A frozen brush can no longer be changed, and any later attempt to change it throws; in
      // return it can be shared freely, including across threads.
      b.Freeze();
      return b;
    }
    
    /// <summary>Get a brush, no need to freeze it. DOES FREEZE IT, HOWEVER.</summary>
    public static Brush GetBrush( Color startColor, Color endColor, double angle ) {
      // The angle is in degrees and sets the gradient direction; the random gradient passes 45.
      Brush b = new LinearGradientBrush( startColor, endColor, angle );
      b.Freeze();
      return b;
    }

    /// <summary>Get random brush, which is frozen.</summary>
    public static Brush GetRandomLinearGradientBrush() {
      // Four random bytes are drawn but only the first three become red, green and blue. The
      // gradient keeps that color and fades from alpha 255 to alpha 55.
      byte[] bits = new byte[4];
      Rand( bits );

      Color startColor = Color.FromArgb( 255, bits[0], bits[1], bits[2] );
      Color endColor = Color.FromArgb( 55, bits[0], bits[1], bits[2] );
      return GetBrush( startColor, endColor, 45 );
    }

    public static Brush GetRandomSolidColorBrush() {
      byte[] bits = new byte[4];
      Rand( bits );

      Color color = Color.FromArgb( 255, bits[0], bits[1], bits[2] );
      return GetBrush( color );
    }

    public static T FindVisualAncestor<T>( DependencyObject targetObject ) 
      where T : DependencyObject {
      if ( null == targetObject ) return null;
      // The search starts at the parent, so targetObject itself is never returned even when it is
      // a T. The nearest matching ancestor wins, or null if there is none.
      for ( DependencyObject d = VisualTreeHelper.GetParent( targetObject );
            d != null; 
            d = VisualTreeHelper.GetParent( d ) ) {
        if ( d is T )
          return d as T;
      }
      return null;
    }

    /// <summary>
    /// Depth-first, pre-order search: each child is tested before its own descendants, and a whole
    /// subtree is finished before the next sibling. A null or empty name matches the first T found.
    /// Otherwise only a FrameworkElement whose Name equals name, compared case-sensitively,
    /// matches.
    /// </summary>
    public static T FindVisualChild<T>( DependencyObject targetObject, string name ) 
            where T : DependencyObject {
      if ( targetObject == null ) 
        return null;
      int count = VisualTreeHelper.GetChildrenCount( targetObject );
      for ( int i = 0;  i < count;  ++i ) {
        DependencyObject child = VisualTreeHelper.GetChild( targetObject, i );
        if ( child is T )  {
          if ( null == name || name == "" )
            return child as T;
          FrameworkElement element = child as FrameworkElement;
          if ( null != element && "" != name && element.Name.Equals( name ) ) {
            return child as T;
          }
        }
        T grandChild = FindVisualChild<T>( child, name );
        if ( null != grandChild )
          return grandChild;
      }
      return null;
    }

    public static short HiWord( int number ) {
      // Returns the upper 16 bits as a signed short. 0x12345678 gives 0x1234, and -1 gives -1.
      if ( ( number & 0x80000000 ) == 0x80000000 ) 
        return (short)( number >> 16 );
      else
        return (short)( (number >> 16) & 0xffff );
    }

    public static short LoWord( int number ) {
      // The low 16 bits reinterpreted as signed in the default unchecked context, so 0x0000FFFF
      // gives -1.
      return (short)( number & 0xffff );
    }

    public static int MakeInt(short HiWord, short LoWord) {
      // LoWord is masked so that its sign extension cannot overwrite the high half: HiWord 1 with
      // LoWord -1 gives 0x0001FFFF. HiWord and LoWord of the result return the two inputs.
      return ( HiWord << 16 ) | ( LoWord & 0xffff );
    }

    public static MenuItem NewMenuItem( string headerResKey,
        RoutedEventHandler handler ) {
      MenuItem item = new MenuItem();
      // GetString returns the key unchanged, so the header shows the key text. A null handler
      // simply leaves Click unsubscribed.
      item.Header = GetString( headerResKey );
      if ( null != handler )
        item.Click += handler;
      return item;
    }

    public static string GetString( string name ) {
      // Null or empty becomes an empty string; any other name is returned as is.
      if ( null == name || 0 == name.Length )
        return "";
      return name;
    }

    /// <summary>Returns an array of menu items, or null if failure.</summary>
    public static MenuItem[] GetEnumMenuGroup( Type type, RoutedEventHandler handler,
        object currentValue ) {
      if ( null == type || !type.IsEnum )
        return null;

      Array values = Enum.GetValues( type );
      if ( null == values )
        return null;

      // Each item's header is the enum value's name and its Tag holds the boxed value, so a shared
      // handler can tell from the sender's Tag which item was chosen.
      MenuItem[] items = new MenuItem[values.Length];
      for ( int i = 0;  i < values.Length;  ++i ) {
        object value = values.GetValue(i);
        MenuItem item = NewMenuItem( value.ToString(), handler );
        item.Tag = value;
        // A non-null currentValue makes every item checkable. Only an item with an equal value is
        // checked, and a boxed enum never equals a plain integer, so currentValue must be of the
        // same enum type.
        if ( null != currentValue ) {
          item.IsCheckable = true;
          if ( value.Equals( currentValue ) )
            item.IsChecked = true;
        }
        items.SetValue( item, i );
      }
      return items;
    }

    public static bool IsObservableCollection( object collection, out Type elementType ) {
      elementType = null;
      if ( null == collection )
        return false;
      Type collType = collection.GetType();
      if ( collType.IsGenericType ) {
        Type genType = collType.GetGenericTypeDefinition();
        // Only a type built directly on ObservableCollection<T> matches; a subclass of it returns
        // false and elementType stays null.
        if ( genType == typeof( ObservableCollection<> ) ) {
          Type[] args = collType.GetGenericArguments();
          if ( args.Length == 1 ) {
            elementType = args[0];
            return true;
          }
        }
      }
      return false;
    }

    public static Size Measure( FrameworkElement element ) {
      return Measure( element, false );
    }

    /// <summary>
    /// A loaded element, or any element when forceParent is true, that has no visual parent is
    /// placed in a temporary Border while it is measured. It is detached again afterwards. A null
    /// element gives a zero Size.
    /// </summary>
    public static Size Measure( FrameworkElement element, bool forceParent ) {
      if ( null == element )
        return new Size();
      Border border = null;
      if ( forceParent || element.IsLoaded ) {
        if ( null == VisualTreeHelper.GetParent( element ) ) {
          border = new Border();
          border.Child = element;
        }
      }
      // The item must be a member of a live visual tree to show up in the debugger
      if ( element is Decorator ) {
        Decorator decorator = element as Decorator;
        // A decorator's child is invalidated and measured first, so its size is current when the
        // decorator measures itself.
        if ( null != decorator.Child ) {
          decorator.Child.InvalidateMeasure();
          decorator.Child.Measure( bigSize );
        }
      }
      // Invalidating first forces layout to be recomputed; measuring with an unchanged constraint
      // could otherwise keep the earlier DesiredSize.
      element.InvalidateMeasure();
      element.Measure( bigSize );

      if ( null != border ) {
        border.Child = null;
        border = null;
      }
      return element.DesiredSize;
    }

    public static bool IsShiftDown() {
      bool shift = Keyboard.IsKeyDown( Key.LeftShift );
      shift |= Keyboard.IsKeyDown( Key.RightShift );
      return shift;
    }

    public static bool IsCtrlDown() {
      bool ctrl = Keyboard.IsKeyDown( Key.LeftCtrl );
      ctrl |= Keyboard.IsKeyDown( Key.RightCtrl );
      return ctrl;
    }

    public static bool IsAltDown() {
      bool alt = Keyboard.IsKeyDown( Key.LeftAlt );
      alt |= Keyboard.IsKeyDown( Key.RightAlt );
      // WPF reports Key.System for keys pressed while Alt is held, so it counts as Alt here too.
      alt |= Keyboard.IsKeyDown( Key.System );
      return alt;
    }

    public static SolidColorBrush SelectionBrush {
      // Every read builds a new, unfrozen brush, so a caller can change its copy without affecting
      // others.
      get { return new SolidColorBrush( Color.FromRgb( 255, 189, 11 ) ); }
    }

    #region Print, Copy
    public static bool Copy( FrameworkElement element ) {
      // False for a null element or one whose ActualWidth is zero, i.e. not yet laid out.
      if ( null == element || 0 == element.ActualWidth )
        return false;
      // References: 
      // http://social.msdn.microsoft.com/forums/en-US/wpf/thread/5ec854c6-ac08-4a5a-841c-d2cc157194d8/
      DrawingVisual visual = new DrawingVisual();
      using ( DrawingContext context = visual.RenderOpen() ) {
        Rect rect = new Rect( 0, 0, element.ActualWidth, element.ActualHeight );
        // The white rectangle gives the bitmap an opaque background; without it, areas the element
        // leaves unpainted would stay transparent in the Pbgra32 image.
        context.DrawRectangle( Brushes.White, null, rect );
        VisualBrush brush = new VisualBrush( element );
        context.DrawRectangle( brush, null, rect );
      }
      Point resolution = Helpers.GetResolution(element);
      resolution.X = Math.Max( 120, resolution.X );
      resolution.Y = Math.Max( 120, resolution.Y );
      // The bitmap is rendered at no less than 120 dpi on each axis, and pixel size is the DIP
      // size times dpi over 96. A 400×300 element at 120 dpi becomes 500×375 pixels.
      int width = (int) ( element.ActualWidth * resolution.X / 96 );
      int height = (int) ( element.ActualHeight * resolution.Y / 96 );
      RenderTargetBitmap bitmap = new RenderTargetBitmap( width, height,
                  resolution.X, resolution.Y, PixelFormats.Pbgra32 );
      bitmap.Render( visual );
      Clipboard.SetImage( bitmap );
      return true;
    }

    public static bool Print( FrameworkElement element ) {
      return Print( element, "Printing Plots" );
    }

    public static bool Print( FrameworkElement element, string description ) {
      if ( null == element || 0 == element.ActualWidth )
        return false;

      PrintDialog printDialog = new PrintDialog();
      // Cancelling the dialog returns false before the element is touched.
      if ( printDialog.ShowDialog() != true )
        return false;

      double margin = 12;
      double width = printDialog.PrintableAreaWidth - 2 * margin;

      Thickness thickness = element.Margin;
      Transform transform = element.RenderTransform;

      // A 12-unit margin goes on every side, and an element wider than what remains is scaled down
      // uniformly. For a printable width of 816 the limit is 792, so a 1000-wide element is scaled
      // by 0.792.
      if ( element.ActualWidth > width ) {
        // From http://stackoverflow.com/questions/3336487/
        double scale = width / element.ActualWidth; 
        element.RenderTransform = new ScaleTransform( scale, scale );
      }
      element.Margin = new Thickness( margin );
      // Layout must be updated so that the new margin takes effect before PrintVisual captures the
      // element.
      element.UpdateLayout();
      try {
        // You can set other print options on printDialog too
        // Remove the margin because thePrintablePageArea returned
        // by PrintVisual does not include these values, oddly enough.
        printDialog.PrintVisual( element, description );
      }
      catch ( System.Exception ex ) {
        // WINSPOOL.DRV; 12; 109 Permission Denied
        // WINSPOOL.DRV or 1804; 0; 0 Cannot send command to printer
        // WINSPOOL.DRV; -1; 0 (Printer driver isn't available)
        //  These aren't caught, but may need special treatment:
        // WINSPOOL.DRV; 0; 0 (General failure)
        // WINSPOOL.DRV; 87; 0 (Invalid Parameter)
        // WINSPOOL.DRV; 1766 (Unknown Event, also happens when cancelling)
        MessageBox.Show( ex.Message, "Print Error" );
      }
      finally {
        // The caller's margin and transform are restored even when printing throws. A caught error
        // is shown in a message box, and the method still returns true.
        element.Margin = thickness;
        element.RenderTransform = transform;
      }
      return true;
    }
    #endregion

    #region Log files
    public static void Logit( string fileName,
      string format, params object[] args ) {
      string msg;
      // The string is formatted only when arguments are given, so a message with literal braces
      // and no arguments is written unchanged.
      if ( null == args || 0 == args.Length )
        msg = format;
      else
        msg = String.Format( format, args );

      // GetTempPath ends with a directory separator, so the name is simply appended; AppendText
      // creates the file if it does not exist.
      string filePath = Path.GetTempPath() + fileName;
      using ( StreamWriter writer = File.AppendText( filePath ) ) {
        // Format: mm/dd/yyyy hh:mm:ss:mmm " message "
        if ( null == msg ) {
          writer.WriteLine( "" );
          return;
        }
        DateTime now = DateTime.Now;
        writer.Write( now.ToShortDateString() );
        writer.Write( " " );
        writer.Write( now.ToLongTimeString() );
        writer.Write( "." );
        // Milliseconds are zero-padded to three digits, so 45 ms is written as 045.
        writer.Write( String.Format( "{0:D3}", now.Millisecond ) );
        writer.Write( " \"" );
        writer.Write( msg );
        writer.WriteLine( "\"" );
      }
    }

    /// <summary>
    /// Sends the message to a fixed default file name in the temp folder.
    /// </summary>
    public static void Logit( string format, params object[] args ) {
      // A logical hack... but works well.
      Helpers.Logit( "AAA.log", format, args ); 
    }

    //  Generally used for timing purposes: click "Watch()" and
    //  at various waypoints you can see how much time is spent in each block.
    //  Finally, "Watch( "done")" to see the total since the first "Watch()"
    static Stopwatch watch = new Stopwatch();
    static long lastElapsed = 0;

    public static void Watch() {
      Watch( null );
    }

    /// <summary>
    /// The first call starts the shared stopwatch. With no message the call logs the milliseconds
    /// since the previous Watch call; calls at 0, 150 and 400 ms log 0, 150 and 250. With a message
    /// only the message is logged, though the mark still advances.
    /// </summary>
    public static void Watch( string msg ) {
      if ( !watch.IsRunning )
        watch.Start();
      long elap = watch.ElapsedMilliseconds;
      long diff = elap - lastElapsed;
      if ( null == msg )
        Logit( String.Format( "{0}", diff ) );
      else
        Logit( msg );
      lastElapsed = elap;
    }
    #endregion

    #region Random Number Generator
    /// <summary>
    /// The one generator behind every Rand overload and both random brush builders.
    /// </summary>
    static Random randy = new Random();

    public static void RandSeed( int seed ) {
      // Seeding with the same value makes all later random numbers and brushes repeat.
      randy = new Random( seed );
    }

    /// <summary>A random number between 0 and 1.0.</summary>
    public static double Rand() {
      return randy.NextDouble();
    }

    public static double Rand( double maxValue ) {
      return Rand( 0, maxValue );
    }

    public static double Rand( double minValue, double maxValue ) {
      // Maps the [0,1) draw through a LinearTransform built from the ranges 0..1 and
      // minValue..maxValue.
      LinearTransform linTran = new LinearTransform( 0, 1.0, minValue, maxValue );
      return linTran.Transform( Rand() );
    }

    public static int Rand( int maxValue) {
      // The result ranges from 0 to maxValue-1; a negative maxValue makes Random throw.
      return randy.Next( maxValue );
    }

    public static int Rand( int minValue, int maxValue ) {
      // The upper bound is exclusive, so Rand(1, 7) returns 1 through 6.
      return randy.Next( minValue, maxValue );
    }

    public static void Rand( byte[] buffer ) {
      // Fills every byte of the buffer.
      randy.NextBytes( buffer );
    }
    #endregion
  }
}
