/*
 * Seeds a number from the date and system ID; GetCounter then adds one under a lock and returns
 * it.
 */
using System;

namespace Common
{
    public class Stamping1
    {
        DateTime _stampDate;
        int _checkSUM;
        double _stampNo;
        object _lockA;


        public Stamping1(DateTime stampDate, int systemID)
        {
            _stampDate = DateTime.Now;
            this._checkSUM = systemID;
            _stampDate = stampDate;
            // The date as yyyyMMdd followed by the system ID's digits; a negative ID puts a minus
            // sign inside the text, so parsing fails.
            _stampNo = Convert.ToInt64(_stampDate.ToString("yyyyMMdd") + _checkSUM.ToString()); //checkSUM must be Number
            _lockA = new Object();

        }

        public double StampNo
        {
            set
            {
                if (value > 0)
                    this._stampNo = value;
            }
        }
        public double GetCounter()
        {
            double currentStamp;
            lock (_lockA)
            {
                // Increment and read happen in one lock so concurrent callers get distinct values.
                this._stampNo++;
                currentStamp = this._stampNo;
            }
            return currentStamp;
        }
    }
}
