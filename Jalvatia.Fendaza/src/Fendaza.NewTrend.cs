/*
 * Stores one data point whose address and argument are set only by the constructor.
 */
using System.Timers;
using System.Windows.Forms;

namespace Jalvatia.Fendaza

{
  public class SimpleDataPoint
  {
    public string Address { get; private set; }
    public double Argument { get; private set; }
    /// <summary>
    /// The public setter lets callers replace the value after construction.
    /// </summary>
    public double Value { get; set; }

    public SimpleDataPoint(string address, double arg, double val)
    {
      Address = address;
      Argument = arg;
      Value = val;
    }
  }
}
