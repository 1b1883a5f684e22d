// Stand-in for the Facebook SDK for Unity: no network; Init succeeds at once, login signs in a
// local user, and feed shares / app invites are logged and answered as if sent.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isGameShown);

    public delegate void FacebookDelegate<T>(T result);

    public interface IResult
    {
        bool Cancelled { get; }
        string Error { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public interface IAppInviteResult : IResult
    {
    }

    public class Result : ILoginResult, IAppInviteResult
    {
        public Result(bool cancelled, string error, string rawResult)
        {
            Cancelled = cancelled;
            Error = error;
            RawResult = rawResult;
        }

        public bool Cancelled { get; }
        public string Error { get; }
        public string RawResult { get; }
    }

    public class ShareResult : Result, IShareResult
    {
        public ShareResult(string postId)
            : base(false, null, "{\"id\":\"" + postId + "\"}")
        {
            PostId = postId;
        }

        public string PostId { get; }
    }

    public class AccessToken
    {
        internal AccessToken(string userId, IEnumerable<string> permissions)
        {
            UserId = userId;
            Permissions = new List<string>(permissions).AsReadOnly();
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; }

        public IEnumerable<string> Permissions { get; }
    }

    public static class FB
    {
        internal const string LocalUserId = "local-user";

        private static int postCount;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            UnityEngine.Debug.Log("Facebook: initialized");
            // onInitComplete runs before Init returns here, whereas the Facebook SDK calls it
            // later, and onHideUnity is never called.
            onInitComplete?.Invoke();
        }

        public static void ActivateApp()
        {
            UnityEngine.Debug.Log("Facebook: app activated");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions,
            FacebookDelegate<ILoginResult> callback)
        {
            // Every requested permission is granted and the result is never cancelled, while the
            // Facebook SDK shows a login dialog whose outcome may be cancelled or grant fewer
            // permissions.
            AccessToken.CurrentAccessToken = new AccessToken(LocalUserId, permissions ?? new string[0]);
            string granted = string.Join(",", AccessToken.CurrentAccessToken.Permissions);
            UnityEngine.Debug.Log("Facebook: logged in " + LocalUserId + " with " + granted);
            callback?.Invoke(new Result(false, null, "{\"user_id\":\"" + LocalUserId + "\",\"permissions\":\"" + granted + "\"}"));
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption,
            string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            // toId, linkCaption, linkDescription, picture and mediaSource are ignored, and PostId
            // counts post_1, post_2 and so on until Reset.
            postCount++;
            string postId = "post_" + postCount;
            UnityEngine.Debug.Log("Facebook: posted " + postId + " \"" + linkName + "\" linking " + link);
            callback?.Invoke(new ShareResult(postId));
        }

        internal static void Reset()
        {
            IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
            postCount = 0;
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl,
                FacebookDelegate<IAppInviteResult> callback)
            {
                UnityEngine.Debug.Log("Facebook: app invite sent for " + appLinkUrl);
                callback?.Invoke(new Result(false, null, "{\"didComplete\":true,\"appLinkUrl\":\"" + appLinkUrl
                    + "\",\"previewImageUrl\":\"" + previewImageUrl + "\"}"));
            }
        }
    }
}
