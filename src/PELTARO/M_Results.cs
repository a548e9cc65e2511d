namespace PELTARO
{
    public class M_Error
    {
        public int Code;
        public string Message;

        public M_Error(int code, string message)
        {
            Code = code;
            Message = message;
        }
    }

    public class M_VideoLoadResult
    {
        public M_VideoProvider Provider;
        public M_Error Error;

        public M_VideoLoadResult(M_VideoProvider provider, M_Error error = null)
        {
            Provider = provider;
            Error = error;
        }
    }

    public class M_InterstitialLoadResult
    {
        public M_InterstitialProvider Provider;
        public M_Error Error;

        public M_InterstitialLoadResult(M_InterstitialProvider provider, M_Error error = null)
        {
            Provider = provider;
            Error = error;
        }
    }

    public class M_VideoFinishResult
    {
        public M_VideoProvider Provider;
        public M_Error Error;
        public string Extra;

        public M_VideoFinishResult(M_VideoProvider provider, string extra)
            : this(provider, null, extra)
        {
        }

        public M_VideoFinishResult(M_VideoProvider provider, M_Error error, string extra)
        {
            Provider = provider;
            Error = error;
            Extra = extra;
        }
    }

    public class M_InterstitialFinishResult
    {
        public M_InterstitialProvider Provider;
        public M_Error Error;

        public M_InterstitialFinishResult(M_InterstitialProvider provider, M_Error error = null)
        {
            Provider = provider;
            Error = error;
        }
    }

    public class M_WallFinishResult
    {
        public M_WallProvider Provider;
        public string CurrencyName;
        public int CurrencyQuantity;
        public M_Error Error;

        public M_WallFinishResult(M_WallProvider provider, string currencyName, int currencyQuantity, M_Error error = null)
        {
            Provider = provider;
            CurrencyName = currencyName;
            CurrencyQuantity = currencyQuantity;
            Error = error;
        }
    }

    // AdManager declares events of these types but raises none of them.
    public class M_InterstitialLeftApplicationResult
    {
    }

    public class M_VideoLeftApplicationResult
    {
    }

    public class M_WallLeftApplicationResult
    {
    }

    public class M_WallLoadResult
    {
    }
}
