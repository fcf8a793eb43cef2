/*
 * Routes login and payment for the iOS builds by the engine's IOSType. The iphoneios type goes to
 * AppStoreHelper. Every other type goes to IOSJailbreakSDKHelper, where the first login window
 * only initialises the channel SDK. OpenPay builds one '&'-joined value string whose field order
 * and price scaling depend on the channel, and the jailbreak helper forwards that string to native
 * code.
 */
using UnityEngine;
using PrireLin.Managers;


public class SdkOne:SDK
{
    public class LoginInfoGuoPan
    {
        public string user_id;
        public string token;
    }

	bool isLogin = false;

    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_guopan.SdkGuopan";
    }

    public override void OpenLoginWindow()
    {
		// Called on every login attempt; IosManager limits the native init to the first one.
		IosManager.instance.InitFirst ();
        IOSType t = (PrireLin.ZALMERIOBaseEngine.instance as Engine).getIosType();
        if (t != IOSType.iphoneios)
        {
            // The first call only initialises. A later call logs in (Setting on ts) if mIsShowLog
            // is true or the channel is i4. After a logout clears the flag, one call does nothing;
            // the flag is then set true again, so the next call logs in.
            if (!isLogin)
            {
                IOSJailbreakSDKHelper.instance.InitOneSDK();
            }
            else if (IOSJailbreakSDKHelper.instance.mIsShowLog || t == IOSType.i4)//i4:叮叮单独登录
            {
                if (t == IOSType.ts)
                {
                    IOSJailbreakSDKHelper.instance.Setting();
                }
                else
                {
                    IOSJailbreakSDKHelper.instance.Login();
                }
            }

            IOSJailbreakSDKHelper.instance.mIsShowLog = true;

            isLogin = true;
        }
        else
        {
            AppStoreHelper.instance.InitSdk();
        }
    }

    public override void OpenPay(PayParam payParam, OrderResult resp)
    {
        MySdkData data = new MySdkData();
		IOSType tmp = (PrireLin.ZALMERIOBaseEngine.instance as Engine).getIosType ();

		// Only values are sent, in Add order, so within each branch the receiver sees the
		// sequence, not the key names.
		if (tmp == IOSType.i4) {
			data.Add ("productPrice", payParam.m.ToString() , true);
			data.Add ("orderSerial", resp.data , false);
			data.Add ("productName", payParam.gtn , false);
			data.Add ("gameServerId",payParam.s.ToString() , false);
			data.Add ("extInfo", resp.data , false);
			data.Add ("roleId", payParam.r.ToString() , false);          
			data.Add ("channelServerId", "0" , false);
		}else if(tmp == IOSType.g1){
				// With m at 600, tmpVal is 60 and the name becomes "60" plus gtn, but only when
				// gtn equals the literal; otherwise the name is just gtn.
				int tmpVal = payParam.m / 10;
				string tmpProduce = tmpVal.ToString();
				if(payParam.gtn != "元宝"){
					tmpProduce = string.Empty;
				}

				data.Add ("productPrice", payParam.m.ToString() , true);
				data.Add ("orderSerial", resp.data , false);
				data.Add ("productName", tmpProduce + payParam.gtn , false);
				data.Add ("gameServerId",payParam.s.ToString() , false);
				data.Add ("extInfo", resp.data , false);     
				data.Add ("productId",payParam.gt.ToString() , false);
            data.Add("productOrignalPrice", payParam.m.ToString(), false);
            data.Add("productCount", "1", false);     
		}else if(tmp == IOSType.pp){
			data.Add ("productPrice", payParam.m.ToString() , true);
			data.Add ("orderSerial", resp.data , false);
			data.Add ("productName", payParam.gtn , false);
			data.Add ("gameServerId",payParam.s.ToString() , false);
			data.Add ("extInfo", resp.data , false);
			data.Add ("channelServerId", "0" , false);
			data.Add ("roleId", payParam.r.ToString() , false);
		}else if(tmp == IOSType.ky)
		{
			data.Add ("productPrice", payParam.m.ToString() , true);
			data.Add ("orderSerial", resp.data , false);
			data.Add ("productName", payParam.gtn , false);
			data.Add ("gameServerId",payParam.s.ToString() , false);
			data.Add ("extInfo", resp.data , false);
			// The value is empty, so the string ends in a trailing '&'.
			data.Add ("channelServerId", string.Empty + "" , false);


		}else if(tmp == IOSType.ts)
		{
			// Integer division truncates, so m at 650 sends "6".
			data.Add ("productPrice", (payParam.m / 100).ToString() , true);
			data.Add ("orderSerial", resp.data , false);
			data.Add ("productName", payParam.gtn , false);
			data.Add ("gameServerId",payParam.s.ToString() , false);
			data.Add ("extInfo", resp.data , false);
		}else if(tmp == IOSType.tbt)
        {
            data.Add("productPrice", payParam.m.ToString(), true);
            data.Add("orderSerial", resp.data, false);
            data.Add("productName", payParam.gt.ToString(), false);
            data.Add("gameServerId", payParam.s.ToString(), false);
            data.Add("extInfo", resp.data, false);
        }else if(tmp == IOSType.xy)
		{
			int val = payParam.m / 10;
			string productNameVal = val.ToString();
			if(payParam.gtn != "元宝"){
				productNameVal = string.Empty;
			}
			// With m at 600 this branch sends "6&60" + gtn + "&" + resp.data; with m at 650 the
			// price is "6" and the prefix is "65".
			data.Add ("price", (payParam.m / 100).ToString() , true);
			data.Add ("productName", productNameVal + payParam.gtn , false);
			data.Add ("buyInfo", resp.data , false);

		}else if(tmp == IOSType.ip){
			int val = payParam.m / 10;

			string productNameVal = val.ToString();
			if(payParam.gtn != "元宝"){
				productNameVal = string.Empty;
			}

			// Order here must stay price, name, info, because the jailbreak helper splits these
			// three values for Dorvevia pay.
			data.Add ("price", (payParam.m / 100).ToString() , true);
			data.Add ("productName", productNameVal + payParam.gtn , false);
			data.Add ("buyInfo", resp.data , false);
		}
		// A type matched by none of the branches above leaves the string empty, and the jailbreak
		// helper still passes it to the native buy.
		if (tmp == IOSType.iphoneios) {
			// serverId and orderId go as "0", resp.data goes as the extra info, and m goes as the
			// product id argument.
			AppStoreHelper.instance.StartBuyProduct ("0", "0", resp.data, payParam.m.ToString ());
		} else {


			IOSJailbreakSDKHelper.instance.StartBuyProduct (data.getMianString ());
		}
    }
    
	protected override void OnMessage(int code, string data)
    {
    }
}
