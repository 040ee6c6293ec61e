/*
 * Maps values from one range onto another along an exponential curve whose bend is set by
 * Exponentiality (e). A value passes through t1 onto the interval -e..e, then through Math.Exp,
 * then through t2 onto the target range. BackTransform runs the same chain in reverse using
 * Math.Log. Changing Exponentiality rebuilds both stages from the stored ranges.
 */
using System;
namespace Talrelor.UI.Plotting
{
    public class ExponentialTransform : IRangeTransform
    {
        private DoubleRange rangeFrom;
        private DoubleRange rangeTo;
        private LinearTransform t1 = new LinearTransform();
        private LinearTransform t2 = new LinearTransform();
        private double exponentiality = 1d;

        public ExponentialTransform() { Init(new DoubleRange(0.0, 1.0), new DoubleRange(0.0, 1.0)); }
        public ExponentialTransform(double exponentiality) { this.Exponentiality = exponentiality; Init(new DoubleRange(0.0, 1.0), new DoubleRange(0.0, 1.0)); }

        public void Init(DoubleRange rangeFrom, DoubleRange rangeTo)
        {
            this.RangeFrom = rangeFrom;
            this.RangeTo = rangeTo;
            // An exponentiality of zero would collapse the middle interval to a single point, so
            // t1 alone maps rangeFrom straight to rangeTo and t2 goes unused.
            if (exponentiality == 0)
            {
                t1.Init(rangeFrom, rangeTo);
                return;
            }

            double fromMin = exponentiality;
            double fromMax = -fromMin;
            t1.Init(rangeFrom, new DoubleRange(fromMax, fromMin));

            // With e = 1 and both ranges 0..1, the midpoint 0.5 goes to 0, exp gives 1, and t2
            // maps 0.368..2.718 onto 0..1, yielding about 0.269.
            double toMin = Math.Exp(fromMax);
            double toMax = Math.Exp(fromMin);
            t2.Init(new DoubleRange(toMin, toMax), rangeTo);
        }

        public void Init(double from1, double from2, double to1, double to2)
        {
            this.Init(new DoubleRange(from1, from2), new DoubleRange(to1, to2));
        }

        public void Init(double from1, double from2, double to1, double to2, double exponentiality)
        {
            this.Exponentiality = exponentiality;
            this.Init(new DoubleRange(from1, from2), new DoubleRange(to1, to2));
        }

        public DoubleRange RangeFrom { get => rangeFrom; protected set => rangeFrom = value; }

        public DoubleRange RangeTo { get => rangeTo; protected set => rangeTo = value; }

        public double Exponentiality
        {
            get => exponentiality;

            set
            {
                // Rounding to three places turns a value such as 0.0004 into zero, which selects
                // the linear path in Init.
                exponentiality = Math.Round(value, 3);
                Init(rangeFrom, rangeTo);
            }
        }

        public double Transform(double value)
        {
            double tempValue = t1.Transform(value);
            if(exponentiality == 0d) return tempValue;

            tempValue = Math.Exp(tempValue);
            return t2.Transform(tempValue);
        }

        public double BackTransform(double value)
        {
            if(exponentiality == 0d) return t1.BackTransform(value);

            double tempValue = t2.BackTransform(value);
            tempValue = Math.Log(tempValue);
            return t1.BackTransform(tempValue);
        }

        public object Clone()
        {
            // MemberwiseClone would leave the copy sharing t1 and t2, so fresh transforms are
            // created and initialised from the copied ranges.
            ExponentialTransform copy = (ExponentialTransform)this.MemberwiseClone();
            copy.t1 = new LinearTransform();
            copy.t2 = new LinearTransform();
            copy.Init(rangeFrom, rangeTo);
            return copy;
        }
    }
}
