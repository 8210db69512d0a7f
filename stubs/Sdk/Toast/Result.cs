// Stand-in for Toast IAP's Result, handed to a purchase callback.
namespace Toast.IAP
{
    public class Result
    {
        public const int Success = 0;
        public const int NotPaid = 1;

        public int ResultCode { get; private set; }
        public string ResultString { get; private set; }

        public bool IsSuccessful
        {
            get { return ResultCode == Success; }
        }

        public Result(int resultCode, string resultString)
        {
            ResultCode = resultCode;
            ResultString = resultString;
        }
    }
}
