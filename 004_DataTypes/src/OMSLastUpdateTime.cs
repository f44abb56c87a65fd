namespace DataTypes
{
    public class OMSLastUpdateTime
    {
        OMSTimeStamp m_LastUpdatedTime;
        /// <summary>
        /// Assigns directly, skipping the forward-only check.
        /// </summary>
        public OMSLastUpdateTime(OMSTimeStamp lastUpdatedTime)
        {
            m_LastUpdatedTime = lastUpdatedTime;
        }
        public OMSLastUpdateTime() {}

        public OMSTimeStamp LastUpdatedTime
        {
            get { return m_LastUpdatedTime; }
            // Only a strictly later time is stored; an equal or earlier value is silently ignored,
            // so out-of-order messages cannot roll it back.
            set
            {
                // below is done to se to make sure the timestamp is always > then existing. This way we can handle message arrival out of sequence. 
                if ((int)m_LastUpdatedTime < (int)value)
                {
                    m_LastUpdatedTime = value;
                }
            }
        }

        public static implicit operator OMSTimeStamp(OMSLastUpdateTime lut)
        {
            return lut.m_LastUpdatedTime;
        }

        public static implicit operator OMSLastUpdateTime(System.DateTime dt)
        {
            OMSLastUpdateTime lut = new OMSLastUpdateTime();
            // Goes through the setter, so the time is kept only if it compares later than the
            // default value.
            lut.LastUpdatedTime = (OMSTimeStamp)dt;
            return lut;
        }
        public static implicit operator int(OMSLastUpdateTime dt)
        {
            return (int)dt.m_LastUpdatedTime;
        }
    }
}
