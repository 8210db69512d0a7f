using System;

namespace Util {
    public class TimeHelper {
        public static DateTime ToTime() {
            return DateTime.UtcNow;
        }

        public static DateTime GetEpochTime()
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        /// <summary>
        /// Milliseconds since the Unix epoch, rounded to the nearest whole. A Local or Unspecified
        /// DateTime is subtracted as is, without conversion.
        /// </summary>
        public static Int64 ToTimeMs(DateTime dateTime)
        {
            DateTime epochTime = GetEpochTime();
            return Convert.ToInt64((dateTime - epochTime).TotalMilliseconds);
        }

        public static Int64 ToTimeMs()
        {
            return ToTimeMs(ToTime());
        }

        /// <summary>
        /// long형을 DateTime형으로 변환(UTC)
        /// </summary>
        public static DateTime ToDateTimeFromMs(Int64 milliseconds)
        {
            // EpochTime + 밀리초를 더해서 DateTime 객체를 생성
            return GetEpochTime().AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// int형을 DateTime형으로 변환(UTC)
        /// </summary>
        public static DateTime ToDateTimeFromSeconds(Int32 seconds)
        {
            // EpochTime + 초를 더해서 DateTime 객체를 생성
            return GetEpochTime().AddSeconds(seconds);
        }
    }
}
