using System;
using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting {
  /// <summary>
  /// This is a factory for marker geometries. size is the distance from the center to the outermost
  /// vertex or tip.
  /// </summary>
  public static class Symbols {

    /// <summary>
    /// When true, each geometry is frozen before it is returned, which makes it read-only and
    /// usable from other threads. The setting only affects geometries built afterwards.
    /// </summary>
    public static bool DoFreeze {
      get { return doFreeze; }
      set { doFreeze = value; }
    }
    private static bool doFreeze = true;
    /// <summary>
    /// These are shared figure flags for polygons, stars and the circle. With isSmoothJoin false,
    /// the joins between segments stay sharp.
    /// </summary>
    private static bool isFilled = true, isClosed = true, isStroked = true, isSmoothJoin = false;

    public static Geometry Get( Symbol symbol ) {
      return Get( symbol, 10, new Point() );
    }

    public static Geometry Get( Symbol symbol, double size, Point center ) {
      switch ( symbol ) {
        case Symbol.Circle:        return Circle( size, center );
        case Symbol.Square:        return Square( size, center );
        case Symbol.Diamond:       return Diamond( size, center );
        case Symbol.TriangleUp:    return TriangleUp( size, center );
        case Symbol.TriangleRight: return TriangleRight( size, center );
        case Symbol.TriangleDown:  return TriangleDown( size, center );
        case Symbol.TriangleLeft:  return TriangleLeft( size, center );
        case Symbol.TriStar:       return TriStar( size, center );
        case Symbol.QuadStar:      return QuadStar( size, center );
        case Symbol.PentaStar:     return PentaStar( size, center );
        case Symbol.HeptaStar:     return HeptaStar( size, center );
        case Symbol.Cross:         return Cross( size, center );
        case Symbol.XCross:        return XCross( size, center );
        case Symbol.Snowflake:     return Snowflake( size, center );
        case Symbol.VerticalLine:  return VerticalLine( size, center );
        case Symbol.HorizontalLine: return HorizontalLine( size, center );
      }
      // A value not listed above gives Geometry.Empty rather than null.
      return Geometry.Empty;
    }

    public static Geometry Snowflake() {
      return Snowflake( 10, new Point() );
    }
    public static Geometry Snowflake( double size, Point center ) {
      return RegularLines( 0, 3, size, center );
    }

    public static Geometry HorizontalLine() {
      return HorizontalLine( 10, new Point() );
    }
    public static Geometry HorizontalLine( double size, Point center ) {
      // Helpers gets thickness 1, which is below its 1.5 threshold. The bar therefore spans 2·size
      // wide, with its top edge at center.Y, and extends 1 unit downward.
      Geometry geo = Helpers.GetHorizontalLineGeometry(
                    center.X - size, center.X + size, center.Y, 1 );
      return Freeze( geo );
    }

    public static Geometry VerticalLine() {
      return VerticalLine( 10, new Point() );
    }
    public static Geometry VerticalLine( double size, Point center ) {
      Geometry geo = Helpers.GetVerticalLineGeometry(
                    center.Y - size, center.Y + size, center.X, 1 );
      return Freeze( geo );
    }

    public static Geometry XCross() {
      return XCross( 10, new Point() );
    }
    public static Geometry XCross( double size, Point center ) {
      return RegularLines( 45, 2, size, center );
    }

    public static Geometry Cross() {
      return Cross( 10, new Point() );
    }
    public static Geometry Cross( double size, Point center ) {
      return RegularLines( 0, 2, size, center );
    }

    public static Geometry HeptaStar() {
      return HeptaStar( 10, new Point() );
    }
    public static Geometry HeptaStar( double size, Point center ) {
      // This is a quarter of 360/7 degrees, about 12.86.
      double deg = /*360/7=*/51.428571428571432 / 4;
      return RegularStar( deg, 7, size, center );
    }

    public static Geometry PentaStar() {
      return PentaStar( 10, new Point() );
    }
    public static Geometry PentaStar( double size, Point center ) {
      // Screen Y grows downward, so -90 degrees puts the top spike straight up.
      return RegularStar( -90, 5, size, center );
    }

    public static Geometry QuadStar() {
      return QuadStar( 10, new Point() );
    }
    public static Geometry QuadStar( double size, Point center ) {
      return RegularStar( 0, 4, size, center );
    }

    public static Geometry TriStar() {
      return TriStar( 10, new Point() );
    }
    public static Geometry TriStar( double size, Point center ) {
      // The spikes sit at 30, 150 and 270 degrees, and 270 is straight up on screen.
      return RegularStar( 30, 3, size, center );
    }

    public static Geometry TriangleLeft() {
      return TriangleLeft( 10, new Point() );
    }
    public static Geometry TriangleLeft( double size, Point center ) {
      return RegularPolygon( 180, 3, size, center );
    }

    public static Geometry TriangleDown() {
      return TriangleDown( 10, new Point() );
    }
    public static Geometry TriangleDown( double size, Point center ) {
      return RegularPolygon( 90, 3, size, center );
    }

    public static Geometry TriangleRight( double size, Point center ) {
      return RegularPolygon( 0, 3, size, center );
    }

    public static Geometry TriangleUp() {
      return TriangleUp( 10, new Point() );
    }
    public static Geometry TriangleUp( double size, Point center ) {
      // -90 degrees puts a vertex straight up on screen.
      return RegularPolygon( -90, 3, size, center );
    }

    public static Geometry Square() {
      return Square( 10, new Point() );
    }
    public static Geometry Square( double size, Point center ) {
      // Vertices at 45, 135, 225 and 315 degrees make the edges axis-aligned. Each side is
      // size·√2, about 14.1 for size 10.
      return RegularPolygon( 45, 4, size, center );
    }

    public static Geometry Diamond() {
      return Diamond( 10, new Point() );
    }
    public static Geometry Diamond( double size, Point center ) {
      // The vertices lie on the axes: the Square's four points rotated by 45 degrees.
      return RegularPolygon( 0, 4, size, center );
    }

    public static Geometry Circle() {
      return Circle( 10, new Point() );
    }
    public static Geometry Circle( double size, Point center ) {
      // The radius is 85 percent of size, so size 10 gives radius 8.5, while polygon vertices sit
      // at distance 10.
      size *= 0.85;
      Size radius = new Size( size, size );
      StreamGeometry geo = new StreamGeometry();
      using ( StreamGeometryContext context = geo.Open() ) {
        // The circle is drawn as two half arcs, left point to right and back, because a single
        // ArcTo whose start and end coincide draws nothing.
        Point a = new Point( center.X - size, center.Y );
        Point b = new Point( center.X + size, center.Y );
        context.BeginFigure( a, isFilled, isClosed );
        context.ArcTo( b, radius, 0, false, 
          SweepDirection.Clockwise, isStroked, isSmoothJoin );
        context.ArcTo( a, radius, 0, false, 
          SweepDirection.Clockwise, isStroked, isSmoothJoin );
      }
      return Freeze( geo );
    }

    private static Geometry Freeze( Geometry geo ) {
      if ( DoFreeze )
        geo.Freeze();
      return geo;
    }

    //  The name "star" is a bit misleading because we add in "pinch points" on 
    //  the circle with smaller radii. The inner radius multiplier is 0.1*numSpikes,
    //  capped at 0.5, so there will be 2*numSpikes points. The tips of the spikes are on the circle.
    //  The radius multiplier is larger for symbols with more spikes to avoid blob-like
    //  images with tiny spikes.
    /// <summary>Create a star around the default (0,0) origin. </summary>
    /// <param name="startAngle">Starting angle in degrees. Clockwise 
    ///  rotation on screen is positive, with zero aligned with the X-axis. 
    ///  The full 360 degrees maps to 2π radians of circular arc.</param>
    /// <param name="numSpikes">Number of star spikes. With numSpikes=5 you get 
    ///  a 5-spikes star. Two points are added per spike.</param>
    public static Geometry RegularStar( double startAngle, int numSpikes ) {
      return RegularStar( startAngle, numSpikes, 10, new Point() );
    }
    /// <summary>Create a star around at the specified center or origin. </summary>
    /// <param name="startAngle">Starting angle in degrees. Clockwise 
    ///  rotation on screen is positive, with zero aligned with the X-axis. 
    ///  The full 360 degrees maps to 2π radians of circular arc.</param>
    /// <param name="numSpikes">Number of star spikes. With numSpikes=5 you get 
    ///  a 5-spike star. Two points are added per spike.</param>
    /// <param name="size">Circular radius of the star.</param>
    /// <param name="center">Center of the star.</param>
    public static Geometry RegularStar( double startAngle, int numSpikes, 
      double size, Point center ) {
      // Callers pass degrees; everything below works in radians.
      startAngle = MathUtils.ToRadians( startAngle );

      // Five spikes give 10 points, 36 degrees apart.
      int numPoints = numSpikes * 2;
      double delta = 2 * Math.PI / numPoints;           // radians between star points

      // The inner radius is 0.1 per spike, capped at half the size. With size 10 that gives 3 for
      // TriStar, 4 for QuadStar, and 5 for both PentaStar and HeptaStar.
      double mult = 0.1 * numSpikes;
      double innerSize = size * Math.Min( mult, 0.5 );  // size of inner circle radius

      StreamGeometry geo = new StreamGeometry();
      using ( StreamGeometryContext context = geo.Open() ) {
        Point a = GetPoint( startAngle, size, center );
        context.BeginFigure( a, isFilled, isClosed );
        // Even steps land on the outer circle as spike tips and odd steps on the inner circle. The
        // last step is odd, and the closed figure joins it back to the first tip.
        for ( int i = 1; i < numPoints; ++i ) {
          double curAngle = startAngle + i * delta; // radians
          if ( i % 2 == 0 )
            a = GetPoint( curAngle, size, center );
          else
            a = GetPoint( curAngle, innerSize, center );
          context.LineTo( a, isStroked, isSmoothJoin );
        }        
      }
      return Freeze( geo );
    }

    /// <summary>Create a symmetric (reversible) star around the default (0,0) origin. </summary>
    public static Geometry RegularLines( double startAngle, int numLines ) {
      return RegularLines( startAngle, numLines, 10, new Point() );
    }
    /// <summary>Create a symmetric (reversible) star around at the defined center. </summary>
    public static Geometry RegularLines( double startAngle, int numLines,
      double size, Point center ) {
      startAngle = MathUtils.ToRadians( startAngle );
      // Each line runs through the center from curAngle to curAngle + π, so the lines only need to
      // cover half a turn. Cross gives lines at 0 and 90 degrees, XCross at 45 and 135, and
      // Snowflake at 0, 60 and 120, which makes six arms.
      double delta = Math.PI / numLines;          // radians between each line

      StreamGeometry geo = new StreamGeometry();
      using ( StreamGeometryContext context = geo.Open() ) {
        for ( int i = 0; i < numLines;  ++i ) {
          double curAngle = startAngle + i * delta; // radians
          
          Point pt = GetPoint( curAngle, size, center );
          // Every line is its own open, unfilled figure. It is stroked regardless of isStroked,
          // because a line has no area to fill.
          context.BeginFigure( pt, false, false );
          pt = GetPoint( curAngle + Math.PI, size, center );
          context.LineTo( pt, true, false );
        }
      }
      return Freeze( geo );
    }

    /// <summary>Create a regular polygon around the default (0,0) origin. </summary>
    public static Geometry RegularPolygon( double startAngle, int numPoints ) {
      return RegularPolygon( startAngle, numPoints, 10, new Point() );
    }

    /// <summary>Create a regular polygon around the defined center. </summary>
    public static Geometry RegularPolygon( double startAngle, 
      int numPoints, double size, Point center ) {
      startAngle = MathUtils.ToRadians( startAngle );
      // The closed figure adds the edge from the last vertex back to the first.
      double delta = 2 * Math.PI / numPoints; // radians between each point

      StreamGeometry geo = new StreamGeometry();
      using ( StreamGeometryContext context = geo.Open() ) {
        Point pt = GetPoint( startAngle, size, center );
        context.BeginFigure( pt, isFilled, isClosed );
        for ( int i = 1; i < numPoints; ++i ) {
          double curAngle = startAngle + i * delta; // radians
          pt = GetPoint( curAngle, size, center );
          context.LineTo( pt, isStroked, isSmoothJoin );
        }
      }
      return Freeze( geo );
    }

    /// <summary>Convert a radial angle, a distance and a translation to a 2D point. </summary>
    public static Point GetPoint( double angle, double distance, Point center ) {
      // angle is in radians. Because Y points down, increasing the angle turns clockwise on
      // screen.
      double dx = distance * Math.Cos( angle );
      double dy = distance * Math.Sin( angle );
      return new Point( center.X + dx, center.Y + dy );
    }
  }
}
