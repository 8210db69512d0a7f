/*
 * Rate-limits repeated work: Check returns true at most once per interval, and each interval can
 * be stretched by a random delay.
 */
using System;

namespace Util {
    public class Clock {
        private long _lastCheckedTimeMs = 0;
        private int _randomOffset = 0;
        private static readonly Random _random = new Random();

        public bool Check(long intervalTimeMs, int randomOffset = 0) {


            long currnetTimeMs = TimeHelper.ToTimeMs();
            long diffTimeMs = currnetTimeMs - (_lastCheckedTimeMs + _randomOffset);
            if ( diffTimeMs >= intervalTimeMs ) {
                _lastCheckedTimeMs = currnetTimeMs;
                // Next(n) gives 0 to n-1, so with interval 1000 and offset 500 the next true comes
                // 1000 to 1499 ms later.
                _randomOffset = (randomOffset > 0) ? _random.Next(randomOffset) : 0;
                return true;
            }
            return false;
        }
    }
}
