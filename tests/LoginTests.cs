/*
 * Checks that DouYuLoginSDKInfo answers Login and Bind through the callback before the call
 * returns, passing itself, the result and a reply table.
 */
using System.Collections;
using PELTARO;
using Xunit;

public class LoginTests
{
    [Fact]
    public void DouYuLoginAndBind_ReachTheSignInSDKAsDouyu_AndAnswerWithTheInfo()
    {
        var info = new DouYuLoginSDKInfo();
        // One instance serves both calls, so a finished login must not stop a later bind.
        foreach (bool bind in new[] { false, true })
        {
            LoginSDKInfo answeredBy = null;
            // Starting from Cancel means Success can only come from the callback.
            ResultEnum result = ResultEnum.Cancel;
            Hashtable reply = null;
            System.Action<LoginSDKInfo, ResultEnum, Hashtable> cb = (i, r, d) => { answeredBy = i; result = r; reply = d; };
            var request = new Hashtable { { "uid", "1024" } };
            if (bind)
                info.Bind(request, cb);
            else
                info.Login(request, cb);

            Assert.Same(info, answeredBy);
            Assert.Equal(ResultEnum.Success, result);
            // The reply holds ptype "douyu" and the uid copied from the request.
            Assert.Equal("douyu", reply["ptype"]);
            Assert.Equal("1024", reply["uid"]);
        }
    }

    [Fact]
    public void ARequestWithNoData_IsAnsweredWithFailure()
    {
        // Starting from Success means Failed proves the callback ran.
        ResultEnum result = ResultEnum.Success;
        new DouYuLoginSDKInfo().Login(null, (i, r, d) => result = r);
        Assert.Equal(ResultEnum.Failed, result);
    }
}
