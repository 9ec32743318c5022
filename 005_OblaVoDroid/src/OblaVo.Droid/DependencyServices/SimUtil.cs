using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using Android.Util;
using Java.Lang;
using Java.Lang.Reflect;

namespace OblaVo.Droid.DependencyServices
{
    public class SimUtil
    {
        public static bool sendSMS(Context con, int simID, string toNum, string centerNum, string smsText,
           PendingIntent sentIntent, PendingIntent deliveryIntent)
        {
            try
            {

                string serviceName;
                switch (simID)
                {
                    case 0:
                        serviceName = "isms";
                        break;
                    case 1:
                        serviceName = "isms2";
                        break;
                    default:
                        throw new System.Exception("can not get service which for sim '" + simID + "', only 0,1 accepted as values");
                }

                var methodGetService = Java.Lang.Class.
                ForName("android.os.ServiceManager").GetDeclaredMethod("getService", Java.Lang.Class.FromType(typeof(Java.Lang.String)));


                methodGetService.Accessible = true;

                var ob1 = methodGetService.Invoke(null, serviceName);


                var methodgetISub =
                   Java.Lang.Class.
                   ForName("com.android.internal.telephony.ISms$Stub").
                   GetDeclaredMethod("asInterface", Java.Lang.Class.FromType(typeof(IBinder)));

                methodgetISub.Accessible = true;
                var ob2 = methodgetISub.Invoke(null, ob1);




                if (Convert.ToInt16(Build.VERSION.SdkInt) < 18)
                {
                    var method2 = ob2.Class.GetMethod("sendText", Java.Lang.Class.FromType(typeof(Java.Lang.String)), Java.Lang.Class.FromType(typeof(Java.Lang.String)),
                       Java.Lang.Class.FromType(typeof(Java.Lang.String)), Java.Lang.Class.FromType(typeof(Java.Lang.String)),
                       Java.Lang.Class.FromType(typeof(PendingIntent)), Java.Lang.Class.FromType(typeof(PendingIntent)));

                    method2.Invoke(ob2, toNum, centerNum, smsText, sentIntent, deliveryIntent);
                }
                else
                {
                    var method2 = ob2.Class.GetMethod("sendText", Java.Lang.Class.FromType(typeof(Java.Lang.String)), Java.Lang.Class.FromType(typeof(Java.Lang.String)),
                       Java.Lang.Class.FromType(typeof(Java.Lang.String)), Java.Lang.Class.FromType(typeof(Java.Lang.String)),
                       Java.Lang.Class.FromType(typeof(PendingIntent)), Java.Lang.Class.FromType(typeof(PendingIntent)));

                    method2.Invoke(ob2, con.PackageName, toNum, centerNum, smsText, sentIntent, deliveryIntent);
                }
                return true;

            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
            }
        
        return false;

        }


        public static void GetDeviceImIeBySlot(Context con, int simSlotNum)
        {
            try
            {
                TelephonyManager phoneMgr1 = (TelephonyManager)
                        con.GetSystemService("phone");

                // 首先，通过java.lang.Class.forName方法获得TelephonyManager的类
                Class telephonyManagerClass = Class.ForName(phoneMgr1.Class.Name);

                //得到指定参数类型的getDeviceIdGemini方法      

                Class[] methodParamTypes = new Class[] { Integer.Type };
                Method getDeviceIdMethod = telephonyManagerClass.GetMethod("getDeviceIdGemini", methodParamTypes);

                Java.Lang.Object[] methodParams = new Java.Lang.Object[1];
                methodParams[0] = simSlotNum;//手机卡如果是第一卡槽，参数为“0”。如果是第二卡槽，参数为“1”。


                Java.Lang.Object imeiObj = getDeviceIdMethod.Invoke(phoneMgr1, methodParams); //调用反射方法      
                System.String imei = imeiObj.ToString();

            }
            catch (System.Exception e) 
            { 
                               
            }

        }
    }
}
