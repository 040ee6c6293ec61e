/*
 * Groups the enum types that remote fraction-manager calls take as arguments: needle, motor and
 * jog-axis positions, plus plate fill-order and referencing settings.
 */
namespace Talrelor.DALLENOR.Remote
{
  public class ServerLibEnum
  {
    /// <summary>
    /// Values start at one, and RMT_NEEDLE_LAST_ENUM holds the highest value.
    /// </summary>
    public enum NeedlePosition
    {
      RMT_NEEDLE_RINSESTATION = 1,
      RMT_MIDDLE_CHAMBER = 2,
      RMT_NEEDLE_LAST_ENUM = 3
    }

    public enum XMotor
    {
      RMT_RHOME = 1,
      RMT_RAWAY = 2,
      RMT_RREF = 3
    }

    public enum OtherMotors
    {
      RMT_OTHERMOTORS_HOME = 1,
      RMT_OTHERMOTORS_AWAY = 2
    }

    public enum ZPMotor
    {
      RMT_ZPHOME = 1,
      RMT_ZPAWAY = 2,
      RMT_ZPPLATE = 3,
    }

    public enum AxisToJog
    {
      RMT_JOG_R_AXIS = 1,
      RMT_JOG_T_AXIS = 2,
      RMT_JOG_Z_AXIS = 3
    }

    /// <summary>
    /// Values here start at zero, unlike the position enums above, which start at one.
    /// </summary>
    public enum PlateFillOrder
    {
      RMT_HorizContinuous = 0,
      RMT_VerticalContinuous = 1,
      RMT_HorizDiscontinuous = 2,
      RMT_VerticalDiscontinuous = 3
    }

    public enum PlateReferencing
    {
      RMT_AlphaNumeric = 0,
      RMT_NumericDiscontinuous = 1,
      RMT_NumericContinuous = 2
    }
  }
}
