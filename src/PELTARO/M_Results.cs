/*
 * Holds the result objects passed to AdManager's load and finish events. Each one carries the
 * provider enum value and an M_Error that is null on success. The subclasses fix the provider type
 * per ad kind and add kind-specific data: the video finish's Extra string and the wall's currency
 * name and quantity. Listeners read Error.Message only after checking Error against null.
 */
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

    /// <summary>
    /// What a provider reported; Error is null on success.
    /// </summary>
    public class M_Result<TProvider>
    {
        public TProvider Provider;
        public M_Error Error;

        /// <summary>
        /// Protected, so results are made only through the kind-specific subclasses.
        /// </summary>
        protected M_Result(TProvider provider, M_Error error)
        {
            Provider = provider;
            Error = error;
        }
    }

    public class M_VideoLoadResult : M_Result<M_VideoProvider>
    {
        /// <summary>
        /// Error defaults to null, so a result given only a provider counts as a success.
        /// </summary>
        public M_VideoLoadResult(M_VideoProvider provider, M_Error error = null) : base(provider, error)
        {
        }
    }

    public class M_InterstitialLoadResult : M_Result<M_InterstitialProvider>
    {
        public M_InterstitialLoadResult(M_InterstitialProvider provider, M_Error error = null) : base(provider, error)
        {
        }
    }

    public class M_VideoFinishResult : M_Result<M_VideoProvider>
    {
        public string Extra;

        /// <summary>
        /// The form without an error is the success case; it passes a null error on to the full
        /// constructor.
        /// </summary>
        public M_VideoFinishResult(M_VideoProvider provider, string extra) : this(provider, null, extra)
        {
        }

        public M_VideoFinishResult(M_VideoProvider provider, M_Error error, string extra) : base(provider, error)
        {
            Extra = extra;
        }
    }

    public class M_InterstitialFinishResult : M_Result<M_InterstitialProvider>
    {
        public M_InterstitialFinishResult(M_InterstitialProvider provider, M_Error error = null) : base(provider, error)
        {
        }
    }

    public class M_WallFinishResult : M_Result<M_WallProvider>
    {
        public string CurrencyName;
        public int CurrencyQuantity;

        /// <summary>
        /// The error comes last and is optional, so a success needs only the provider and currency.
        /// </summary>
        public M_WallFinishResult(M_WallProvider provider, string currencyName, int currencyQuantity, M_Error error = null) : base(provider, error)
        {
            CurrencyName = currencyName;
            CurrencyQuantity = currencyQuantity;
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
