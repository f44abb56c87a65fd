/*
 * Builds numeric stamps from four fields: a settlement digit, the day count since the fixed start
 * in _start, a two-digit system ID and a seven-digit start counter. Setting the date, settlement
 * or start counter marks the stamp as changed, so the next GetCounter call rebuilds it from those
 * fields; otherwise GetCounter just adds one. Setting StampNo directly clears that mark, so
 * counting resumes from the given value. GetOrderEvaluator builds the same layout statically with
 * the counter field zero.
 */
using System;
using System.Text;

namespace Common
{
    public class Stamping2
    {
        private int  _sysID ;

        DateTime _start;
        bool _changed;
        object _lock;
        /// <summary>
        /// Single leading digit; the two-argument constructor sets 1, while the setter and the
        /// three-argument constructor reject values outside 1 to 9.
        /// </summary>
        int _settlement;
        int _startCounter;
        double _stampNo;
        DateTime _stampDate;

        public Stamping2(DateTime stampDate, int systemID)
        {
            _start = new DateTime(2000, 1, 1);
            _settlement = 1;
            _startCounter = 1;
            // Goes through the property so _changed is set and the first GetCounter call builds
            // the stamp from the fields.
            StampDate = stampDate;
            _lock = new Object();
            if (systemID > 99 || systemID < 0) //System ID is limited to two digits
                throw new OMSException("System ID is not valid.");
            _sysID = systemID;

        }
        public Stamping2(DateTime stampDate, int settlementNo, int systemID)
        {
            _start = new DateTime(2000, 1, 1);
            _startCounter = 1;

            if (systemID > 99 || systemID < 0) //System ID is limited to two digits
                throw new OMSException("System ID is not valid.");
            _sysID = systemID;

            if (settlementNo < 1 || settlementNo >= 10)
                throw new OMSException("Settlement No is not valid. Settlement No must be between 1 & 9.");

            _settlement = settlementNo;
            StampDate = stampDate;
            _lock = new Object();
        }


        public int SystemID { get { return _sysID; } }

        public int SettlementNo
        {
            get { return _settlement; }
            set
            {
                if (value < 1 || value >= 10)
                    throw new OMSException("Settlement No is not valid. Settlement No must be between 1 & 9");
                _changed = true;
                _settlement = value;
            }
        }
        public DateTime StampDate
        {
            get { return _stampDate; }
            set { _stampDate = value; _changed = true; }
        }
        public int StartCounter
        {
            get { return this._startCounter; }
            set { _startCounter = value; _changed = true; }
        }
        public double StampNo
        { 
            get {return this._stampNo;}
            set
            {
                // Clears the rebuild mark so the next GetCounter increments this value.
                _changed=false;
                this._stampNo = value;
            }
        }
        public double GetCounter()
        {
            double cur = 0;
            lock (_lock)
            {
                if (_changed)
                {
                    TimeSpan span = _stampDate.Subtract(_start);
                    // Rounded up, so any time after midnight counts toward the next day: 100.25
                    // days gives 101.
                    int t = Convert.ToInt32(Math.Ceiling(span.TotalDays));

                    
                    StringBuilder sb = new StringBuilder();
                    sb.Append(_settlement.ToString(""));
                    sb.Append(t.ToString("000"));
                    sb.Append(_sysID.ToString("00"));
                    // Settlement 1, day 101, system 5 and counter 1 give 1101050000001; a day
                    // count above 999 adds a fourth digit and lengthens the number.
                    sb.Append(_startCounter.ToString("0000000"));

                    _stampNo = Convert.ToDouble(sb.ToString());
                    _changed = false;
                }
                else
                    _stampNo++;
                cur = _stampNo;
            }
            return cur;
        }






        public static Double GetOrderEvaluator(DateTime dateTime, int settlementNo, int sysID)
        {
            if(sysID <0 || sysID>99)
                throw new OMSException("System ID is invalid");
            DateTime _start = new DateTime(2000,1,1);
            TimeSpan span = dateTime.Subtract(_start);
            int t = Convert.ToInt32(Math.Ceiling(span.TotalDays));

            StringBuilder sb = new StringBuilder();
            sb.Append(settlementNo.ToString(""));
            sb.Append(t.ToString("000"));
            sb.Append(sysID.ToString("00"));
            // The counter field is all zeros; only sysID is range-checked here.
            sb.Append("0000000");

            Double OrderEvaluator = Convert.ToDouble(sb.ToString());
            return OrderEvaluator;
        }

    }
}
