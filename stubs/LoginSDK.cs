// Stand-in for the platform's sign-in SDK, a sign-in service that is not rebuilt here.
// Init succeeds; Login and Bind succeed with the request's data and the platform they were made
// for, and fail when the request carries no data.
using System;
using System.Collections;

public static class LoginSDK
{
    public static void Init(string ptype, Hashtable data, Action<bool, Hashtable> answer)
    {
        answer(true, data);
    }

    public static void Login(string ptype, Hashtable data, Action<bool, Hashtable> answer)
    {
        Answer(ptype, data, answer);
    }

    public static void Bind(string ptype, Hashtable data, Action<bool, Hashtable> answer)
    {
        Answer(ptype, data, answer);
    }

    static void Answer(string ptype, Hashtable data, Action<bool, Hashtable> answer)
    {
        if (data == null || data.Count == 0)
        {
            answer(false, null);
            return;
        }
        Hashtable reply = new Hashtable(data);
        reply["ptype"] = ptype;
        answer(true, reply);
    }
}
