/*
 * Provides the Android implementations of platform helper calls registered with the Xamarin.Forms
 * dependency service. These cover a SHA-256 checksum, Triple-DES encryption of a string, device
 * identifiers, clipboard copy and ending the process. The checksum and encryption methods compute
 * their result synchronously and return it through a task built on a static TaskCompletionSource,
 * so the task is already completed when the method returns. Each call replaces that static source,
 * so the properties hold only the latest call's task. The public Encrypt passes the static encrypt
 * helper a key padded or cut to 24 bytes.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Android.Telephony;
using Android.Widget;
using OblaVo.Droid.Dependency;
using OblaVo.IHelpers;
using Java.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using AppUpd = Android;
using Settings = Android.Provider.Settings;

[assembly: Dependency(typeof(PrineRo.Droid.Dependency.DependecyUtils))]
namespace PrineRo.Droid.Dependency
{
    public class DependecyUtils : IPlatFormHelper
    {
        /// <summary>
        /// Static completion sources are shared by every instance; CalculateChecksum and Encrypt
        /// each overwrite their own source before setting its result.
        /// </summary>
        public static TaskCompletionSource<string> ChecksumTaskCompletionSource { get; set; }
        public static TaskCompletionSource<string> EncrpytTaskCompletionSource { get; set; }
        public static TaskCompletionSource<Dictionary<string, string>> Scannerdatacomplted { get; set; }

        public Task<string> CalculateChecksum(string data, string checksumkey)
        {
            ChecksumTaskCompletionSource = new TaskCompletionSource<string>();
            // The key is appended to the data as text before hashing, so data "ab" with key "k"
            // hashes the UTF-8 bytes of "abk".
            string combinedData = data + checksumkey;
            MessageDigest digest = MessageDigest.GetInstance("SHA-256");
            digest.Update(System.Text.Encoding.UTF8.GetBytes(combinedData));
            byte[] hashBytes = digest.Digest();
            StringBuilder hashString = new StringBuilder(hashBytes.Length * 2);
            foreach (byte b in hashBytes)
            {
                // Each byte becomes two lowercase hex digits, for example 10 becomes "0a", so the
                // 32-byte digest gives 64 characters.
                hashString.Append(string.Format("{0:x2}", b & 255));
            }
            // The result is "TOK" followed by the 64 hex characters, 67 characters in all.
            ChecksumTaskCompletionSource.SetResult("TOK" + hashString.ToString());
            return ChecksumTaskCompletionSource.Task;
        }

        public static void getInfo()
        {
            TelephonyInfo telephonyInfo = TelephonyInfo.getInstance(Xamarin.Forms.Forms.Context);
            String imeiSIM1 = TelephonyInfo.getImeiSIM1();
            String imeiSIM2 = TelephonyInfo.getImeiSIM2();

            bool isSIM1Ready = TelephonyInfo.checkisSIM1Ready();
            bool isSIM2Ready = TelephonyInfo.checkisSIM2Ready();

            bool isDualSIM = TelephonyInfo.isDualActiveSIMS();

        }

        public string Get_DeviceID()
        {
            string deviceId = "";
            // Reads the Settings.Secure Android ID through the application content resolver;
            // DeviceID below does the same but returns an empty string if the lookup throws.
            deviceId = Settings.Secure.GetString(Xamarin.Forms.Forms.Context.ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
            return deviceId;
        }

        public string imei_get()
        {
            // Returns the device identifier that TelephonyManager reports for the current Forms
            // context.
            TelephonyManager telephonyManager = (TelephonyManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.TelephonyService);
            return telephonyManager.DeviceId;
        }

        public string DeviceID()
        {
            string deviceId = "";
            try
            {
                deviceId = Settings.Secure.GetString(Xamarin.Forms.Forms.Context.ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
            }
            catch (Exception)
            {
            }
            return deviceId;
        }

        public void CloseApp()
        {
            // Kills the current process by its own PID, so the app ends without going through the
            // activity shutdown callbacks.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }


        public string CopyToClipboard(string text)
        {
            ClipboardManager clipboard = (ClipboardManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.ClipboardService);
            // Puts the text on the system clipboard as plain-text clip data; the method returns
            // the ToString text of the clip, not the copied text itself.
            ClipData clip = ClipData.NewPlainText("xxx_title", text);
            clipboard.PrimaryClip = clip;
            string data = clipboard.PrimaryClip.ToString();
            return data;
        }


        /// <summary>
        /// Encrypts with Triple DES (DESede) in CBC mode with PKCS5 padding and an 8-byte IV of
        /// zero bytes; the key must be a valid DESede length, such as the 24 bytes Encrypt
        /// supplies.
        /// </summary>
        public static byte[] encrypt(byte[] data, byte[] key)
        {
            Javax.Crypto.Spec.SecretKeySpec desKeySpec = new Javax.Crypto.Spec.SecretKeySpec(key, "DESede");
            byte[] IV = new byte[8];

            Javax.Crypto.Spec.IvParameterSpec IvParameters = new Javax.Crypto.Spec.IvParameterSpec(IV);
            var cipher = Javax.Crypto.Cipher.GetInstance("DESede/CBC/PKCS5Padding");
            cipher.Init(Javax.Crypto.CipherMode.EncryptMode, desKeySpec, IvParameters);
            // PKCS5 padding rounds the output up to the next multiple of 8 bytes, so 10 input
            // bytes give 16 and 16 input bytes give 24.
            var encryptedData = cipher.DoFinal(data);
            return encryptedData;
        }
        public Task<string> Encrypt(string Plaintext, string RandomKey)
        {
            EncrpytTaskCompletionSource = new TaskCompletionSource<string>();
            byte[] encrytedby32bits = null;
            try
            {
                byte[] DataToBeEncrypted = System.Text.Encoding.UTF8.GetBytes(Plaintext);
                byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(RandomKey);
                // The UTF-8 key is copied into a fixed 24-byte array: a 10-byte key leaves the
                // last 14 bytes zero, and a 30-byte key keeps only its first 24 bytes.
                int maxKeyLength = Math.Min(keyArray.Length, 24);
                byte[] truncatedKeyArray = new byte[24];
                Array.Copy(keyArray, 0, truncatedKeyArray, 0, maxKeyLength);
                encrytedby32bits = encrypt(DataToBeEncrypted, truncatedKeyArray);
            }
            catch (Exception) { }
            // The ciphertext is returned Base64-encoded, so 16 bytes of ciphertext become 24
            // Base64 characters.
            EncrpytTaskCompletionSource.SetResult(Convert.ToBase64String(encrytedby32bits, 0, encrytedby32bits.Length));
            return EncrpytTaskCompletionSource.Task;
        }
    }
}
