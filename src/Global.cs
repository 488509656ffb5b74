/*
 * Static helpers shared across the game: string and time conversion, per-user DES encryption of
 * strings, text measurement and fitting on PatchBlock pieces, scale tweens, render-queue and
 * renderer toggling on 3D objects, popups for network and resource errors, currency checks and
 * changes by price type, creature classification from master-data flags, asset-bundle loading,
 * Android device queries, web view launching and reward granting. Most methods read the
 * MasterData.data and GameData.data tables or call GameInfo.instance, CommonPopup.instance and the
 * Caramel controller, so those must be set up before the helpers run. Shared state is small: one
 * DES provider reused by Encrypt and Decrypt, a resource-error flag set by the error popup and
 * read-and-cleared by FormerResourceErrorCheck, a lazily loaded custom-data table, a cached
 * referrer string, and the screen orientation saved before a portrait web view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XDR;
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Reflection;

public static class Global
{
    public const string HTTPS_CDN_URL = "https://cdn.example";
    public const int NICKNAME_LIMIT_BYTES_LENGTH = 30;
    private const uint TIP_MAX_NUM = 31;
    private const uint PORTAL_TIP_MAX_NUM = 3;
    public const int MAX_WOOPAROO_GROWTH_STEP = 3;
    public const int MAX_BOOSTER_ACTIVATABLE_COUNT = 3;
    public const string BUNDLE_ROOT = "Bundle/";
    /// <summary>
    /// Seconds in a day: 24 × 60 × 60.
    /// </summary>
    public const ulong ONE_DAY_SEC = 86400;
    // Height over width of the screen the layouts were made for (1280 x 720).
    public static float _wideAspectRetio = 720f / 1280f;
    // Creature attributes named in code; a gem creature's first attribute is 11.
    public enum WOOPAROO_ATTRIBUTE
    {
        EVENT = 12,
    }
    public static bool IS_IN_REVIEW = false;
    /// <summary>
    /// Ignores the list it receives; its only effect is nulling the cached friend list held in
    /// MyFriendList.
    /// </summary>
    private static System.Action<List<FBFriendInfo>> onInvitableFriendLoadedCallback = (friendlist) => {
        MyFriendList._kakaoFriendList = null;
    };

    /// <summary>
    /// One provider shared by Encrypt and Decrypt; each call overwrites its Key and IV before
    /// creating a transform, so the key from one call does not carry into the next.
    /// </summary>
    private static DESCryptoServiceProvider _cryptCSP = new DESCryptoServiceProvider();
    /// <summary>
    /// Trims one UTF-16 char at a time from the end until the UTF-8 byte count fits. Example:
    /// "héllo" is 6 bytes because é takes 2; with byteLen 4 it becomes "héll" (5 bytes), then "hél"
    /// (4 bytes), and stops. A byteLen of 0 trims down to the empty string, and the length check
    /// returns there.
    /// </summary>
    public static string ToLimitBytes(string str, int byteLen) {
        while (Encoding.UTF8.GetByteCount(str) > byteLen) {
            str = str.Substring(0, str.Length - 1);
            if (str.Length == 0) return str; 
        }

        return str;
    }

    public static string _nextSceneNameAfterLogin = "Game";
    public static bool _isLogin = false;
    public static bool _isShowNotice = true;
    public static bool _isGuestLogin = false;

    /// <summary>
    /// Key and IV are both the ASCII bytes of the last eight decimal digits of usn, which gives the
    /// eight bytes DES needs; usn 1234567890 yields key "34567890". A usn below 10000000 has fewer
    /// than eight digits, and Substring throws. The UTF-8 bytes are encrypted with the provider's
    /// default mode and padding and returned as Base64, which Decrypt reverses with the same usn.
    /// </summary>
    public static string Encrypt(ulong usn, string str)
    {
        string key = usn.ToString();
        key = key.Substring(key.Length - 8, 8);
        byte[] keyArray = Encoding.ASCII.GetBytes(key);

        _cryptCSP.Key = keyArray;
        _cryptCSP.IV = keyArray;

        byte[] inputByteArray = Encoding.UTF8.GetBytes(str);

        MemoryStream ms = new MemoryStream();

        CryptoStream cs = new CryptoStream(ms, _cryptCSP.CreateEncryptor(), CryptoStreamMode.Write);

        cs.Write(inputByteArray, 0, inputByteArray.Length);
        // FlushFinalBlock writes the padded last block; without it the ciphertext would be cut
        // short.
        cs.FlushFinalBlock();
        cs.Close();
        ms.Close();

        // MemoryStream.ToArray still works after Close, so reading the bytes after closing both
        // streams is valid.
        str = Convert.ToBase64String(ms.ToArray());

        return str;
    }

    /// <summary>
    /// Inverse of Encrypt for the same usn. Any failure is caught, and the input string is returned
    /// unchanged, so the caller gets back what it passed in. Failures include a usn with fewer than
    /// eight digits, input that isn't Base64, or a different key producing bad padding.
    /// </summary>
    public static string Decrypt(ulong usn, string str)
    {
        try
        {
            string key = usn.ToString();
            key = key.Substring(key.Length - 8, 8);
            byte[] keyArray = Encoding.ASCII.GetBytes(key);

            _cryptCSP.Key = keyArray;
            _cryptCSP.IV = keyArray;

            byte[] inputByteArray = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(inputByteArray);

            CryptoStream cs = new CryptoStream(ms, _cryptCSP.CreateDecryptor(), CryptoStreamMode.Read);


            // StreamReader decodes as UTF-8 by default, matching the UTF-8 bytes Encrypt wrote.
            StreamReader sr = new StreamReader(cs);
            str = sr.ReadToEnd();

            cs.Close();
            ms.Close();

            return str;
        }
        catch (System.Exception)
        {
            return str;
        }
    }

    /// <summary>
    /// Random.Range over floats gives 0..30, and adding 0.5 before truncating rounds it. So keys
    /// Tip0 through Tip30 are possible, with the two end keys half as likely as the rest; a draw of
    /// 29.4 gives Tip29 and 29.6 gives Tip30.
    /// </summary>
    public static string GetTip()
    {
        int tipNum = (int)(UnityEngine.Random.Range(0f, 30f) + 0.5f);
        string tipText = PatchBehaviour._worker.StringForKey("Tip" + tipNum);
        return tipText;
    }
    /// <summary>
    /// The same rounding over 0..2 picks PortalTip0, 1 or 2, with the ends half as likely. Slot [0]
    /// holds the title and slot [1] the body.
    /// </summary>
    public static string[] GetPortalTip()
    {
        int tipNum = (int)(UnityEngine.Random.Range(0f, 2f) + 0.5f);

        string[] tip = new string[2];
        tip[0] = PatchBehaviour._worker.StringForKey("PortalTip" + tipNum + "_Title");
        tip[1] = PatchBehaviour._worker.StringForKey("PortalTip" + tipNum);
        return tip;
    }

    /// <summary>
    /// The editor uses the process working directory, and builds use the temporary cache folder.
    /// Both end with '/' so a file name can be appended directly.
    /// </summary>
    public static string GetRootPath()
    {
        string root = string.Empty;

        if (Application.isEditor)
        {
            root = System.Environment.CurrentDirectory + "/";
        }
        else
        {
            root = Application.temporaryCachePath + "/";
        }

        return root;
    }

    /// <summary>
    /// Parses a fixed-width 14-digit timestamp: chars 0-3 are the year, 4-5 month, 6-7 day, 8-9
    /// hour, 10-11 minute and 12-13 second. Null returns the current UTC time. A shorter string
    /// makes Substring throw, and non-digits make Convert throw. A parsed value has unspecified
    /// DateTimeKind, while the null fallback is UTC.
    /// </summary>
    public static System.DateTime FromYYYYMMDDhhmmss(string YYYYMMDDhhmmss)
    {
        if (YYYYMMDDhhmmss == null) return System.DateTime.UtcNow;

        int year = System.Convert.ToInt32(YYYYMMDDhhmmss.Substring(0, 4));
        int month = System.Convert.ToInt32(YYYYMMDDhhmmss.Substring(4, 2));
        int day = System.Convert.ToInt32(YYYYMMDDhhmmss.Substring(6, 2));
        int hour = System.Convert.ToInt32(YYYYMMDDhhmmss.Substring(8, 2));
        int minute = System.Convert.ToInt32(YYYYMMDDhhmmss.Substring(10, 2));
        int second = System.Convert.ToInt32(YYYYMMDDhhmmss.Substring(12, 2));

        return new System.DateTime(year, month, day, hour, minute, second);
    }

    /// <summary>
    /// Converts remaining time to gems, rounding up: 250 remaining with saveTimePerGem 100 is 2.5,
    /// so 3 gems; zero time costs 0.
    /// </summary>
    public static int GetRequireGemCount(ulong remainTime)
    {
        return Mathf.CeilToInt((float)remainTime / MasterData.data.saveTimePerGem);
    }

    /// <summary>
    /// Width of the sprite's map entry in its atlas, looked up through the patch worker.
    /// </summary>
    public static float GetSpriteWidth(PatchBlock.Sprite sprite)
    {
        return PatchBehaviour._worker._atlases[sprite._atlas]._maps[sprite._map].width;
    }

    /// <summary>
    /// Stops any tween keyed on the object and snaps its local scale to 1. It then tweens from
    /// fromValue (default Vector3.one) to one over time seconds with ease-out-back, updating
    /// through Tweener.SupportOnUpdateScale with the object as parameter. onCompete runs when the
    /// tween ends.
    /// </summary>
    public static void AddShowAnimation(GameObject gameObject, System.Action<Tweener.InfoVector3> onCompete, Vector3? fromValue = null, float time = 0.01f)
    {
        Tweener.Stop(gameObject);

        Tweener.InfoVector3 tweenInfo = new Tweener.InfoVector3(gameObject);
        tweenInfo._fromValue = fromValue != null ? fromValue.Value : Vector3.one;
        tweenInfo._toValue = Vector3.one;
        tweenInfo._time = time;
        tweenInfo._easingFunction = Tweener.easeOutBack;
        if (gameObject != null)
        {
            tweenInfo._stopKeyObject = gameObject;
            tweenInfo._paramData = gameObject;
            tweenInfo._supportGameObject = gameObject;
            tweenInfo._onUpdate = Tweener.SupportOnUpdateScale;
        }
        tweenInfo._onComplete = onCompete;
        gameObject.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
        Tweener.To(tweenInfo);
    }

    /// <summary>
    /// Tweens from the current local scale down to zero over 0.01 s with ease-out-circ, keyed on
    /// the object so a later Stop on it cancels this tween.
    /// </summary>
    public static void AddHideAnimation(GameObject gameObject, System.Action<Tweener.InfoVector3> onCompete)
    {
        Tweener.Stop(gameObject);

        Tweener.InfoVector3 tweenInfo = new Tweener.InfoVector3();
        tweenInfo._fromValue = gameObject.transform.localScale;
        tweenInfo._toValue = new UnityEngine.Vector3(0f, 0f, 0f);
        tweenInfo._time = 0.01f;
        tweenInfo._easingFunction = Tweener.easeOutCirc;
        if (gameObject != null)
        {
            tweenInfo._stopKeyObject = gameObject;
            tweenInfo._paramData = gameObject;
            tweenInfo._supportGameObject = gameObject;
            tweenInfo._onUpdate = Tweener.SupportOnUpdateScale;
        }
        tweenInfo._onComplete = onCompete;
        Tweener.To(tweenInfo);
    }

    /// <summary>
    /// Truncates the height from GetTextRect, laying out the text first if needed.
    /// </summary>
    public static int GetTextHeight(PatchBlock.Text text, PatchBlock block)
    {
        return (int)GetTextRect(text, block).y;
    }

    /// <summary>
    /// Truncates the width from GetTextRect, laying out the text first if needed.
    /// </summary>
    public static int GetTextWidth(PatchBlock.Text text, PatchBlock block)
    {
        return (int)GetTextRect(text, block).x;
    }

    /// <summary>
    /// Returns the laid-out size of a text piece, or zero for null or empty text. After
    /// InvalidateText, layout is redone only when _unchanged is false. It copies font, letter
    /// spacing, line spacing and alignment into the patch's word and first line, loads every font
    /// of the block and runs Update. Setting _unchanged afterwards lets later calls reuse _extent.
    /// </summary>
    public static Vector2 GetTextRect(PatchBlock.Text text, PatchBlock block)
    {
        if (text._text == null || text.text.Length == 0) return Vector2.zero;

        block.InvalidateText(text);
        if (!text._unchanged)
        {
            StringPatch.Word word = text._patch._word;
            StringPatch.Line line = text._patch._lines[0];
            word._font = text._font;
            word._color = 0;
            word._letterSpace = text._letterSpace;
            line._space = text._lineSpace;
            line._align = text._align;

            text._patch._valign = PatchForms.VAlign.Middle;

            foreach (int font in block._fonts) PatchBehaviour._worker.LoadFont(font);
            text._patch.Update(text, 0);

            text._unchanged = true;
        }

        return text._patch._extent;
    }

    /// <summary>
    /// Width-only overload: a hopeHeight of 0 skips the vertical pass.
    /// </summary>
    public static float SetSizeToFit(PatchBlock.Text textBlock, PatchBlock block, int hopeWidth, bool resetScale = false)
    {
        return SetSizeToFit(textBlock, block, hopeWidth, 0, resetScale);
    }
    /// <summary>
    /// Shrinks the text frame's x scale, and its y scale when hopeHeight isn't 0, so the measured
    /// text fits; scale never goes above 1. Example: measured width 300 with hopeWidth 200 gives
    /// scale 1/(300/200) ≈ 0.667, and the method returns 300 × 0.667 = 200. When the text already
    /// fits, scale is reset to 1 only if resetScale is set, and the unscaled width is returned.
    /// </summary>
    public static float SetSizeToFit(PatchBlock.Text textBlock, PatchBlock block, int hopeWidth, int hopeHeight, bool resetScale)
    {
        Vector2 textSize = GetTextRect(textBlock, block);
        int realSizeX = (int)textSize.x;
        float scaleX = realSizeX;
        if (realSizeX > hopeWidth)
        {
            float scale = 1.0f / ((float)realSizeX / (float)hopeWidth);
            textBlock._frame._scale.x = scale;
            block.InvalidateFrame(textBlock._frame);
            scaleX *= scale;
        }
        else
        {
            if (resetScale) 
            { 
                textBlock._frame._scale.x = 1.0f; 
                block.InvalidateFrame(textBlock._frame); 
            }
        }

        // Height fitting runs only when a target is given, and its scale never changes the
        // returned width.
        if (hopeHeight != 0)
        {
            int realSizeY = (int)textSize.y;
            if (realSizeY > hopeHeight)
            {
                float scale = 1.0f / ((float)realSizeY / (float)hopeHeight);
                textBlock._frame._scale.y = scale;
                block.InvalidateFrame(textBlock._frame);
            }
            else
            {
                if (resetScale)
                {
                    textBlock._frame._scale.y = 1.0f;
                    block.InvalidateFrame(textBlock._frame);
                }
            }
        }

        return scaleX;
    }

    /// <summary>
    /// Reverse lookup in typenoList, whose keys are message ids and values type numbers. Returns
    /// the key of the first entry holding typeNo in enumeration order, or 0 when no entry does.
    /// </summary>
    public static uint GetMasterDataMsgIdFromTypeNo(ushort typeNo)
    {
        uint tmpGetMsgId = 0;
        foreach (var v in MasterData.data.typenoList)
        {
            if (v.Value == typeNo)
            {
                tmpGetMsgId = v.Key;
                break;
            }
        }

        return tmpGetMsgId;
    }

    /// <summary>
    /// The no-argument GetComponentsInChildren includes gameObj itself but skips inactive children,
    /// so their layers are left as they were.
    /// </summary>
    public static void SetLayerRecursively(GameObject gameObj, int layer)
    {
        gameObj.layer = layer;

        foreach (Transform trans in gameObj.GetComponentsInChildren<Transform>())
        {
            trans.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Sets each mesh, particle and skinned renderer's material queue to the block's _order plus
    /// offsetRenderQueue plus the shader's own queue, so the model sorts with the UI block; order
    /// 10, offset 2 and shader queue 3000 give 3012. Mesh and skinned renderers on Custom/OnePass
    /// switch to targetShader first when one is given, so the new shader's queue is the base;
    /// particle renderers keep their shader. Reading renderer.material gives each renderer its own
    /// material instance.
    /// </summary>
    public static void Set3DObjectRenderQueueChange(PatchBlock patchBlock, GameObject targetGameObject, Shader targetShader, int offsetRenderQueue)
    {
        int renderQueueStartIndex = patchBlock._order + offsetRenderQueue;
        MeshRenderer[] meshRenderers = targetGameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer renderer in meshRenderers)
        {
            if (renderer.material.shader.name == "Custom/OnePass" && targetShader != null)
            {
                renderer.material.shader = targetShader;
            }
            renderer.material.renderQueue = renderQueueStartIndex + renderer.material.shader.renderQueue;
        }
        ParticleSystemRenderer[] particleSystemRenderers = targetGameObject.GetComponentsInChildren<ParticleSystemRenderer>();
        foreach (ParticleSystemRenderer renderer in particleSystemRenderers)
        {
            renderer.material.renderQueue = renderQueueStartIndex + renderer.material.shader.renderQueue;
        }

        SkinnedMeshRenderer[] skinnedMeshRenderer = targetGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer renderer in skinnedMeshRenderer)
        {
            if (renderer.material.shader.name == "Custom/OnePass" && targetShader != null)
            {
                renderer.material.shader = targetShader;
            }
            renderer.material.renderQueue = renderQueueStartIndex + renderer.material.shader.renderQueue;
        }
    }

    /// <summary>
    /// Destroys the per-renderer material instances for the same three renderer kinds, then the
    /// object itself; destroying only the object would leave those instanced materials alive.
    /// </summary>
    public static void DestroyRenderQueueChanged3DObject(GameObject targetGameObject)
    {
        MeshRenderer[] meshRenderers = targetGameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer renderer in meshRenderers)
        {
            if (renderer.material != null)
            {
                GameObject.DestroyObject(renderer.material);
            }
        }
        ParticleSystemRenderer[] particleSystemRenderers = targetGameObject.GetComponentsInChildren<ParticleSystemRenderer>();
        foreach (ParticleSystemRenderer renderer in particleSystemRenderers)
        {
            if (renderer.material != null)
            {
                GameObject.DestroyObject(renderer.material);
            }
        }

        SkinnedMeshRenderer[] skinnedMeshRenderer = targetGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer renderer in skinnedMeshRenderer)
        {
            if (renderer.material != null)
            {
                GameObject.DestroyObject(renderer.material);
            }
        }

        GameObject.Destroy(targetGameObject);
    }

    /// <summary>
    /// Covers every Renderer subtype on the object and its active children.
    /// </summary>
    public static void SetRendererEnableRecursively(GameObject gameObj, bool enabled)
    {
        foreach (Renderer renderer in gameObj.GetComponentsInChildren<Renderer>())
        {
            renderer.enabled = enabled;
        }
    } 
    /// <summary>
    /// Narrower than SetRendererEnableRecursively: only skinned meshes change.
    /// </summary>
    public static void SetSkinnedMeshRendererEnableRecursively(GameObject gameObj, bool enabled)
    {
        foreach (SkinnedMeshRenderer renderer in gameObj.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            renderer.enabled = enabled;
        }
    }

    /// <summary>
    /// Toggles the PatchBlock and PatchUI components on the object and its active descendants.
    /// </summary>
    public static void SetPatchEnableRecursively(GameObject gameObj, bool enable)
    {
        PatchBlock[] patchBlockArray = gameObj.GetComponentsInChildren<PatchBlock>();
        foreach (PatchBlock patchBlock in patchBlockArray)
        {
            patchBlock.enabled = enable;
        }
        PatchUI[] patchUILArray = gameObj.GetComponentsInChildren<PatchUI>();
        foreach (PatchUI patchUI in patchUILArray)
        {
            patchUI.enabled = enable;
        }
    }

    /// <summary>
    /// Counts as connected once the client has joined a lobby.
    /// </summary>
    public static bool isConnectedToServer()
    {
        return (Caramel.instance.joinedLobby != null);
    }

    /// <summary>
    /// The callback delegate is the key the delay tween is stopped by.
    /// </summary>
    public static void StopTimeOut(System.Action<CommonPopup.CLICK_BUTTON> OnTimeOutCallback)
    {
        Tweener.Stop(OnTimeOutCallback);
    }
    /// <summary>
    /// Arms a 10-second delay that shows a network warning. The callback itself is the stop key, so
    /// StopTimeOut with the same delegate cancels it, and a repeated StartTimeOut restarts the 10 s
    /// instead of stacking a second timer.
    /// </summary>
    public static void StartTimeOut(System.Action<CommonPopup.CLICK_BUTTON> OnTimeOutCallback)
    {
        StopTimeOut(OnTimeOutCallback);
        Tweener.ToDelay(10.0f, OnTimeOut, null, OnTimeOutCallback);
    }

    /// <summary>
    /// Recovers the callback from the tween's stop key and cancels the tween. It then shows a
    /// one-button warning whose click invokes that callback.
    /// </summary>
    static void OnTimeOut(Tweener.Info info)
    {
        System.Action<CommonPopup.CLICK_BUTTON> OnTimeOutCallback = info._stopKeyObject as System.Action<CommonPopup.CLICK_BUTTON>;
        Global.StopTimeOut(OnTimeOutCallback);

        PopupWindow popup = new PopupWindow();
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
        popup._text = PatchBehaviour._worker.StringForKey("Error_Network_TryLater");
        popup._onClickAction = OnTimeOutCallback;
        CommonPopup.instance.Show(popup);
    }

    /// <summary>
    /// The raw key string is passed as popup text, unlike ShowNetworkErrorPopup, which looks its
    /// strings up first.
    /// </summary>
    public static void ShowGuestLimitPopup()
    {
        PopupWindow popup = new PopupWindow();
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
        popup._text = "GuestLimitText";

        CommonPopup.instance.Show(popup);
    }

    public static void ShowFriendListRefreshFailPopup()
    {
        PopupWindow popup = new PopupWindow();
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
        popup._text = "Error_Network_KakaoFriendRefreshFailed";

        CommonPopup.instance.Show(popup);
    }

    /// <summary>
    /// For Facebook sign-in, the method clears the Listing.Friend flavor if set, asks the
    /// controller for the friend list and drops the cached list. It also starts the
    /// invitable-friend load and subscribes OnUpdateFriends for the next friends update. For other
    /// sign-ins it empties the caches and returns.
    /// </summary>
    public static void RequestKakaoFriendList()
    {
        if (Caramel.instance.SignedinAs(Caramel.SNS.Facebook) == false)
        {
            //로그인 한게 페이스 북이 아니면 
            //null 을 채워 다시 로딩 하도록함
            MyFriendList._kakaoFriendList = null;
            FBManager._invitableFriendList.Clear();
            Caramel.instance.friends.Clear();
            return;
        }

        if (Caramel.instance.HasFlavor("Listing.Friend") == true)
        {
            Caramel.instance.RemoveFlavor("Listing.Friend");
        }

        Caramel.instance.controller.FriendList(Caramel.SNS.Facebook);
        MyFriendList._kakaoFriendList = null;

        FBManager.LoadInvitableFriend(onInvitableFriendLoadedCallback);
        // AddHandler takes the event field by ref so the handler is attached to the field itself.
        CaramelBehaviour.AddHandler(ref Caramel.instance.OnUpdateFriends, OnUpdateFriends);

    }

    /// <summary>
    /// Unsubscribes itself first, so it fires once per request, then drops the cached list.
    /// </summary>
    static void OnUpdateFriends()
    {
        CaramelBehaviour.RemoveHandler(ref Caramel.instance.OnUpdateFriends, OnUpdateFriends);
        MyFriendList._kakaoFriendList = null;
    }

    /// <summary>
    /// Code 0 and the one code named in the comment below get their own messages. Any other code
    /// gets the generic receive-error text with the number appended on a new line.
    /// </summary>
    public static void ShowNetworkErrorPopup(uint errorCode)
    {
        PopupWindow popup = new PopupWindow();
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;

        string errorMsg;
        if(errorCode == 0)
        {
            errorMsg = PatchBehaviour._worker.StringForKey("Error_Network_TryLater");
        }
        else if(errorCode == 16777217)  //Error_Game_GameMateProposalCanceled
        {
            errorMsg = PatchBehaviour._worker.StringForKey("Error_Network_GameMateProposalCanceled");
        }
        else
        {
            errorMsg = PatchBehaviour._worker.StringForKey("Error_Network_ReceiveData");
            errorMsg += "\nErrorCode :" + errorCode;
        }
        popup._text = errorMsg;

        CommonPopup.instance.Show(popup);
    }

    /// <summary>
    /// Spends without a cash-shop callback.
    /// </summary>
    public static bool Consume(byte priceType, int price)
    {
        return Consume(priceType, price, null);
    }

    /// <summary>
    /// Deducts price by passing its negation to the GameInfo adder for the type: 1 is manaball, 2
    /// gem, 3 ruby. Any other type deducts nothing and returns false. The success result and any
    /// use of the callback come from the adder.
    /// </summary>
    public static bool Consume(byte priceType, int price, System.Action<CommonPopup.CLICK_BUTTON> onClickGotoCashShop)
    {
        bool result = false;
        if (priceType == 1)
        {
            result = GameInfo.instance.AddManaball(-price, onClickGotoCashShop);
        }
        else if (priceType == 2)
        {
            result = GameInfo.instance.AddGem(-price, onClickGotoCashShop);
        }
        else if (priceType == 3)
        {
            result = GameInfo.instance.AddRuby(-price, onClickGotoCashShop);
        }
        return result;
    }

    /// <summary>
    /// Adds price with the same 1/2/3 type mapping as Consume; unknown types are ignored.
    /// </summary>
    public static void Income(byte priceType, int price)
    {
        if (priceType == 1)
        {
            GameInfo.instance.AddManaball(price);
        }
        else if (priceType == 2)
        {
            GameInfo.instance.AddGem(price);
        }
        else if (priceType == 3)
        {
            GameInfo.instance.AddRuby(price);
        }
    }

    /// <summary>
    /// Checks affordability with the same type mapping, passing the negated price the way Consume
    /// spends. When the player is short, it shows the type's buy popup with both callbacks and
    /// returns false. Unknown types return false without any popup.
    /// </summary>
    public static bool Enough(byte priceType, int price, System.Action<CommonPopup.CLICK_BUTTON> onClickGotoCashShop = null, Shop.ShopClosedDelegate shopClosedDelegate = null)
    {
        switch (priceType)
        {
            case 1: if (!GameInfo.EnoughManaball(-price)) { GameInfo.instance.ShowBuyResourcePopup("BuyManaballPopup", onClickGotoCashShop, shopClosedDelegate); return false; }
                break;
            case 2: if (!GameInfo.EnoughGem(-price)) { GameInfo.instance.ShowBuyResourcePopup("BuyGemPopup", onClickGotoCashShop, shopClosedDelegate); return false; }
                break;
            case 3: if (!GameInfo.EnoughRuby(-price)) { GameInfo.instance.ShowBuyResourcePopup("BuyRubyPopup", onClickGotoCashShop, shopClosedDelegate); return false; }
                break;
            default: return false;
        }

        return true;
    }

    /// <summary>
    /// Returns step 1, 2 or 3. Youth creatures and gem creatures (first attribute 11) get step 1
    /// regardless of level. Otherwise levels up to 3 give 1, 4-6 give 2 and 7 and up give 3; level
    /// 5 gives 2. The step becomes the suffix of the photo names built below.
    /// </summary>
    public static int GetWooparooGrowthStepID(Master_Wooparoo masterData, byte wooparooLevel, bool wooparooYouth)
    {
        if (wooparooYouth == true
            || masterData.attributes[0] == 11)
        {
            return 1;
        }

        if (wooparooLevel <= 3) //youth
        {
            return 1;
        }
        else if (wooparooLevel <= 6)//baby
        {
            return 2;
        }

        return 3;
    }

    /// <summary>
    /// Reads a public instance field by name through reflection. A missing field yields default(T),
    /// and a field whose value isn't a T makes the cast throw.
    /// </summary>
    public static T GetIMessageFieldData<T>(IMessage o, string name)
    {
        System.Type type = o.GetType();
        FieldInfo fieldInfo = type.GetField(name);

        return (fieldInfo == null) ? default(T) : (T)fieldInfo.GetValue(o);

    }

    /// <summary>
    /// Joins attribute names with ", ", so ids for names A and B give "A, B". An id missing from
    /// wooparooAttributes makes the dictionary lookup throw.
    /// </summary>
    public static string GetWooparooAttributeText(List<uint> attributes)
    {
        string text = string.Empty;

        foreach (uint uid in attributes)
        {
            if (text.Length > 0)
            {
                text += ", ";
            }
            text += MasterData.data.wooparooAttributes[uid].name;
        }
        return text;
    }

    /// <summary>
    /// Attribute 11 marks a gem creature; the overloads below test the first attribute of the
    /// creature's master record.
    /// </summary>
    public static bool IsGemWooparooCheck(uint attribute)
    {
        if(attribute == 11)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Looks up the master record by the instance's serial number.
    /// </summary>
    public static bool IsGemWooparooCheck(GameData.Wooparoo woo)
    {
        return IsGemWooparooCheck(MasterData.data.wooparoos[(uint)woo._serialNo]);
    }

    public static bool IsGemWooparooCheck(Master_Wooparoo mWoo)
    {
        return IsGemWooparooCheck(mWoo.attributes[0]);
    }
    public static bool IsEvolveWooparoo(GameData.Wooparoo woo)
    {
        return IsEvolveWooparoo(MasterData.data.wooparoos[(uint)woo._serialNo]);
    }
    /// <summary>
    /// True when any master creature names this one's key_tid as its starEvolve or
    /// wooparooSerialEvolve target, so this creature is reached by evolving another. Scans the
    /// whole table on each call.
    /// </summary>
    public static bool IsEvolveWooparoo(Master_Wooparoo mWoo)
    {
        foreach (var wooparoo in MasterData.data.wooparoos.Values)
        {
            if(wooparoo.starEvolve == mWoo.key_tid || wooparoo.wooparooSerialEvolve == mWoo.key_tid)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Classifies by priority: limited 0, limited-time 1, gacha 2, event 3, none -1. Flags 0x0A
    /// carry both the limited bit (0x02) and the gacha bit (0x08) and give 0.
    /// </summary>
    public static int GetLimitedWooparooType(Master_Wooparoo mWoo)
    {
        if (IsLimitedWooparoo(mWoo)) { return 0; }
        if (IsLimitedTimeWooparoo(mWoo)) { return 1; }
        if (IsGachaWooparoo(mWoo)) { return 2; };
        if (IsEventWooparoo(mWoo)) { return 3; };
        return -1;
    }

    public static bool IsLimitedWooparoo(Master_Wooparoo mWoo)
    {
        int flagAnd = mWoo.flags & 0x02;
        if(flagAnd != 0)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Excludes limited creatures so the two types never overlap. Otherwise it needs a nonzero
    /// endTime that differs from startTime.
    /// </summary>
    public static bool IsLimitedTimeWooparoo(Master_Wooparoo mWoo)
    {
        if(IsLimitedWooparoo(mWoo))
        {
            return false;
        }
        return mWoo.endTime != 0 && mWoo.startTime != mWoo.endTime;
    }
    
    public static bool IsGachaWooparoo(Master_Wooparoo mWoo)
    {
        int flagAnd = mWoo.flags & 0x08;
        if(flagAnd != 0)
        {
            return true;
        }
        return false;
    }

    public static bool IsEventWooparoo(Master_Wooparoo mWoo)
    {
        int flagAnd = mWoo.flags & 0x10;
        if(flagAnd != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Inverted test: the result is true when bit 0x01 is clear, so flags 0 gives true.
    /// </summary>
    public static bool IsCanNotBreedWooparoo(Master_Wooparoo mWoo)
    {
        int flagAnd = mWoo.flags & 0x01;
        if(flagAnd == 0)
        {
            return true;            
        }

        return false; 
    }

    /// <summary>
    /// True when bit 0x04 of flags is set.
    /// </summary>
    public static bool IsCanNotBreedSameWooparoo(Master_Wooparoo mWoo)
    {
        int flagAnd = mWoo.flags & 0x04;
        if (flagAnd != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks one of two sprite map indices for the LevelTextBg piece, depending on whether the
    /// attribute is the gem one, then invalidates the sprite.
    /// </summary>
    public static void UpdateLevelTextBgSprite(uint attribute, PatchBlock block)
    {
        PatchBlock.Sprite levelTextBg = block.FindPiece<PatchBlock.Sprite>("LevelTextBg");
        if (IsGemWooparooCheck(attribute))
        {
            levelTextBg._map = 140;
        }
        else
        {
            levelTextBg._map = 4;
        }
        block.InvalidateSprite(levelTextBg);
    }

    /// <summary>
    /// Gem creatures show strengthenLevel in place of _level.
    /// </summary>
    public static int GetDisplayWooparooLevel(GameData.Wooparoo woo)
    {
        if (IsGemWooparooCheck(woo))
        {
            return woo.strengthenLevel;
        }
        else
        {
            return woo._level;
        }
    }

    /// <summary>
    /// Open-ended when serviceEndTime is 0, otherwise inclusive at both ends. With start 100 and
    /// end 200, times 100 through 200 pass; with end 0, any time from 100 on passes.
    /// </summary>
    public static bool CheckServiceTime(ulong serviceStartTime , ulong serviceEndTime)
    {
        ulong curTime = Timer.GetCurTime();
        if ( (curTime >= serviceStartTime && serviceEndTime == 0) 
            || (curTime >= serviceStartTime && curTime <= serviceEndTime) )
        {
            //이벤트가 시작되었고 끝나지 않았다면 트루

            return true;
        }
        return false;

    }
    /// <summary>
    /// Same layout steps as GetTextRect, but without the null or empty check, and returning the
    /// laid-out line count instead of the extent.
    /// </summary>
    public static int GetTextLineCount(PatchBlock.Text textFrame, PatchBlock block)
    {
        block.InvalidateText(textFrame);
        if (!textFrame._unchanged)
        {
            StringPatch.Word word = textFrame._patch._word;
            StringPatch.Line line = textFrame._patch._lines[0];
            word._font = textFrame._font;
            word._color = 0;
            word._letterSpace = textFrame._letterSpace;
            line._space = textFrame._lineSpace;
    	    line._align = textFrame._align;
    	
    	    textFrame._patch._valign = PatchForms.VAlign.Middle;

            foreach (int font in block._fonts) PatchBehaviour._worker.LoadFont(font); 

            textFrame._patch.Update(textFrame, 0);

            textFrame._unchanged = true;

        }

        return textFrame._patch._lineCount;

    }

    /// <summary>
    /// At 10000 and above, shows whole thousands with a k suffix, truncating: 12345 gives "12k" and
    /// 1999999 gives "1,999k". Below that it shows the full number with group separators, so 9999
    /// gives "9,999".
    /// </summary>
    public static string GetManaToString(uint mana)
    {
        string ret;
        if (mana >= 10000)
            ret = (mana / 1000).ToString("#,0") + "k";
        else
            ret = mana.ToString("#,0");

        return ret;
    }

    /// <summary>
    /// Substring(13) drops the first 13 characters of resourcePath, so the record's path must be at
    /// least that long. The remainder is the base name shared by the stone, photo and sound paths.
    /// </summary>
    public static string GetStonePath(ushort wooparooSerialNo)
    {
        Master_Wooparoo mWoo = MasterData.data.wooparoos[wooparooSerialNo];
        return "Photo/Stone/" + mWoo.resourcePath.Substring(13);
    }

    /// <summary>
    /// Appends the growth step to the base name: base X at level 5 gives "Photo/Wooparoo/X_2".
    /// </summary>
    public static string GetWooparooPhotoPath(ushort wooparooSerialNo, byte wooparooLevel, bool wooparooYouth)
    {
        Master_Wooparoo mWoo = MasterData.data.wooparoos[wooparooSerialNo];
        return "Photo/Wooparoo/" + mWoo.resourcePath.Substring(13) + "_" + GetWooparooGrowthStepID(mWoo, wooparooLevel, wooparooYouth);
    }

    public static string GetWooparooPhotoFileName(Master_Wooparoo mWoo, byte wooparooLevel, bool wooparooYouth)
    {
        return mWoo.resourcePath.Substring(13) + "_" + GetWooparooGrowthStepID(mWoo, wooparooLevel, wooparooYouth);

    }

    /// <summary>
    /// Picks the _baby or _adult variant by the flag.
    /// </summary>
    public static string GetWooparooSoundPath(Master_Wooparoo mWoo, bool wooparooBaby)
    {
        string returnPath =  "Sound/Wooparoo/" + mWoo.resourcePath.Substring(13);

        if (wooparooBaby)
        {
            return returnPath + "_baby";
        }
        else
        {
            return returnPath + "_adult";
        }
    }

    /// <summary>
    /// The Load helpers prefix BUNDLE_ROOT and add an extension and report failures through
    /// OnShowResourceErrorPopup. "Etc/CustomData" as text becomes "Bundle/Etc/CustomData.txt".
    /// </summary>
    public static UnityEngine.Object LoadResourcePrefab(string path)
    {
        return LoadResource(Global.BUNDLE_ROOT + path + ".prefab", OnShowResourceErrorPopup);
    }

    public static AudioClip LoadResourceSound(string path)
    {
        return LoadResource(Global.BUNDLE_ROOT + path + ".ogg", OnShowResourceErrorPopup) as AudioClip;
    }

    public static TextAsset LoadResourceText(string path)
    {
        return LoadResource(Global.BUNDLE_ROOT + path + ".txt", OnShowResourceErrorPopup) as TextAsset;
    }

    /// <summary>
    /// The only loader that lets the caller replace the error handler.
    /// </summary>
    public static Texture2D LoadResourcePng(string path, System.Action<string> errorHandler = null)
    {
        if(errorHandler == null)
        {
            errorHandler = OnShowResourceErrorPopup;
        }
        return LoadResource(Global.BUNDLE_ROOT + path + ".png", errorHandler) as Texture2D;
    }

    /// <summary>
    /// Maps the asset path to a cached bundle file and returns the bundle's main asset, or null. A
    /// missing cache path, a bundle that fails to open, or a bundle without a main asset each call
    /// the handler; the last two also clear the cache entry. Unload(false) frees the bundle but
    /// keeps loaded assets alive, so the returned object stays usable.
    /// </summary>
    public static UnityEngine.Object LoadResource(string assetPath, System.Action<string> onShowResourceErrorPopup)
    {
        string cachePath = CaramelBehaviour.controller.GetCachePath(assetPath);
        if (cachePath == null || cachePath == string.Empty)
        {
            if (onShowResourceErrorPopup != null)
            {
                // The handler receives the null or empty cache path here.
                onShowResourceErrorPopup(cachePath);
            }
            return null;
        }

        AssetBundle bundle = AssetBundle.CreateFromFile(cachePath);

        if (bundle == null)
        {
            CaramelBehaviour.controller.ClearCachePath(cachePath);
            if (onShowResourceErrorPopup != null)
            {
                onShowResourceErrorPopup(cachePath);
            }
            return null;
        }

        UnityEngine.Object returnObject = bundle.mainAsset;
        
        if (returnObject == null)
        {
            bundle.Unload(false);
            CaramelBehaviour.controller.ClearCachePath(cachePath);
            if (onShowResourceErrorPopup != null)
            {
                onShowResourceErrorPopup(cachePath);
            }
            return null;
        }

        bundle.Unload(false);



        return returnObject;
    }

    /// <summary>
    /// The Instantiate result is cast to GameObject, so a non-GameObject asset gives null. That
    /// failure is reported with the object's name.
    /// </summary>
    public static GameObject GameObjectInstantiate(UnityEngine.Object obj)
    {
        GameObject returnObject = GameObject.Instantiate(obj) as GameObject;

        if (returnObject == null)
        {
            OnShowResourceErrorPopup(obj.name);
            return null;
        }

        return returnObject;
    }

    /// <summary>
    /// Resolves the cache path first so the popup clears the right entry.
    /// </summary>
    public static void OnShowResourceErrorPopupAssetPath(string assetPath)
    {
        OnShowResourceErrorPopup(CaramelBehaviour.controller.GetCachePath(assetPath));
    }

    /// <summary>
    /// Sets the flag that FormerResourceErrorCheck reports, clears the cache entry and shows a
    /// warning whose button loads GameEntry. With no popup instance, it returns before doing any of
    /// this.
    /// </summary>
    public static void OnShowResourceErrorPopup(string cachePath)
    {
        if (CommonPopup.instance == null)
        {
            return;
        }
        _isResourceErrorCheck = true;
        CaramelBehaviour.controller.ClearCachePath(cachePath);
        PopupWindow popup = new PopupWindow();
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
        popup._text = "Caramel_Error_ResourceError";

        popup._onClickAction += OnResourceError;

        CommonPopup.instance.Show(popup);
    }

    /// <summary>
    /// Read-and-clear: the first call after an error returns true, and later calls return false
    /// until the next error.
    /// </summary>
    private static bool _isResourceErrorCheck = false;
    public static bool FormerResourceErrorCheck()
    {
        bool result = _isResourceErrorCheck;
        _isResourceErrorCheck = false;
        return result;
    }

    static void OnResourceError(CommonPopup.CLICK_BUTTON btn)
    {
        Application.LoadLevel("GameEntry");
    }

    public static void ShowCashShop(Shop.ShopClosedDelegate shopClosedDelegate = null)
    {
        if (Shop.instance == null)
        {
            Shop.ShowCashShop(shopClosedDelegate);
        }
        else
        {
            Shop.instance.ChangeToCashShop();
        }
    }

    /// <summary>
    /// Falls back to the key itself when the table yields an empty string.
    /// </summary>
    public static string GetStringFromTable(string key)
    {
        string resultString = PatchBehaviour._worker.StringForKey(key);
        if (resultString == string.Empty)
        {
            return key;
        }
        return resultString;
    }

    /// <summary>
    /// FileMode.Create overwrites any existing file; the message serializes itself through the
    /// BinaryWriter.
    /// </summary>
    public static void SaveXDRMessageToFile(XDR.IMessage msg, string fileName)
    {
        FileStream strem = new FileStream(fileName, FileMode.Create);
        BinaryWriter writer = new BinaryWriter(strem);

        msg.Save(writer);

        writer.Close();
        strem.Close();
    }
    /// <summary>
    /// Doubles each '&lt;': "a&lt;b" becomes "a&lt;&lt;b".
    /// </summary>
    public static string FilterTag(string srcStr)
    {
        srcStr = srcStr.Replace("<", "<<");
        return srcStr;
    }
    /// <summary>
    /// Sums reqExp for levels 1 through level, skipping levels missing from the table. With reqExp
    /// 10, 20 and 30 for levels 1-3, level 3 gives 60; level 0 or below gives 0.
    /// </summary>
    public static ulong GetTotalXp(short level)
    {
        ulong exp = 0;
        for (byte i = 1; i <= level; ++i)
        {
            if (MasterData.data.userLevels.ContainsKey(i))
            {
                exp += MasterData.data.userLevels[i].reqExp;
            }
        }

        return exp;
    }

    /// <summary>
    /// Closes the social screen (when it agrees), then the mail, comment and achievement screens if
    /// open. It then clears the common popups, the popup manager and the base popups.
    /// </summary>
    public static void CloseAllPopup()
    {
        if (UISocial._instance != null && UISocial._instance.isCloseInCloseAllPopup())
        {
            UISocial._instance.Close();
        }

        if (UIMailBox._instance != null)
        {
            UIMailBox._instance.OnClose();
        }
        if (UITodayComment._instance != null)
        {
            UITodayComment.instance.Close();
        }

        if (UIAchievement._instance != null)
        {
            UIAchievement.instance.Close();
        }

        CommonPopup.instance.CloseAll();
        PopupManager.Clear();
        UIBasePopup.CloseAll();
    }

    
    public static bool isiOSBuild()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// Walks JNI from the current activity to the telephony service and asks for the device id; a
    /// null answer becomes empty. It uses Android classes, so it needs an Android player.
    /// </summary>
    public static string GetUniqueId()
    {
        string deviceId = string.Empty;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>    ("currentActivity"))
            {
                using (AndroidJavaClass contextClass = new AndroidJavaClass("android.content.Context"))
                {
                    using (AndroidJavaObject telephonyService = contextClass.GetStatic<AndroidJavaObject>("TELEPHONY_SERVICE"))
                    {
                        using (AndroidJavaObject telephonyManager = currentActivity.Call<AndroidJavaObject>("getSystemService", telephonyService))
                        {
                            deviceId = telephonyManager.Call<string>("getDeviceId");
                        }
                    }
                }
            }
        }
        if (deviceId == null)
        {
            deviceId = string.Empty;
        }

        return deviceId;
    }

    /// <summary>
    /// The same JNI walk through the Wi-Fi service's connection info; a null answer becomes empty.
    /// </summary>
    public static string GetMacAddress()
    {
        string _macAddress = string.Empty;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaClass contextClass = new AndroidJavaClass("android.content.Context"))
                {
                    using (AndroidJavaObject wifiService = contextClass.GetStatic<AndroidJavaObject>("WIFI_SERVICE"))
                    {
                        using (AndroidJavaObject wifiManager = currentActivity.Call<AndroidJavaObject>("getSystemService", wifiService))
                        {
                            using (AndroidJavaObject wifiInfo = wifiManager.Call<AndroidJavaObject>("getConnectionInfo"))
                            {
                                _macAddress = wifiInfo.Call<string>("getMacAddress");
                            }
                        }
                    }
                }
            }
        }

        if (_macAddress == null)
        {
            _macAddress = string.Empty;
        }

        return _macAddress;
    }

    /// <summary>
    /// Returns the launching intent's data as a string. Any exception, including one from a missing
    /// data object, yields empty.
    /// </summary>
    public static string GetIntentData()
    {
        string _dataString = string.Empty;

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (AndroidJavaObject intent = currentActivity.Call<AndroidJavaObject>("getIntent"))
                    {
                        using (AndroidJavaObject packageManger = intent.Call<AndroidJavaObject>("getData"))
                        {
                            _dataString = packageManger.Call<string>("toString");
                        }
                    }
                }
            }
        }
        catch (System.Exception)
        {
            return string.Empty;
        }

        if (_dataString == null)
        {
            _dataString = string.Empty;
        }

        return _dataString;
    }

    /// <summary>
    /// Holds the referrer text after its file has been read and deleted, so later calls return the
    /// same text without the file.
    /// </summary>
    private static string _wooparooReceiverData = string.Empty;
    /// <summary>
    /// Reads and URL-unescapes the temporary referrer file once, then deletes it. If reading or
    /// deleting throws IOException, the cached value is returned as it stands; when the read
    /// succeeded before the delete failed, that value already holds the new text.
    /// </summary>
    public static string GetWooparooReceiverStrangData()
    {
        string recieverFilePath = Application.temporaryCachePath + "/" + "__temporary_referrer.data";
        if(System.IO.File.Exists(recieverFilePath))
        {
            try
            {
                _wooparooReceiverData = WWW.UnEscapeURL(System.IO.File.ReadAllText(recieverFilePath));
                System.IO.File.Delete(recieverFilePath);
            }
            catch(IOException)
            {
                return _wooparooReceiverData;
            }

        }
        return _wooparooReceiverData;

    }

    /// <summary>
    /// Parses the referrer text into key/value pairs.
    /// </summary>
    public static Dictionary<string, string> GetWooparooReceiverData()
    {

        string receiverDataString = GetWooparooReceiverStrangData();
        return ReferrerStringToKeyValue(receiverDataString);

    }

    /// <summary>
    /// Starts an async load of the Loading scene unless a level is already loading, so repeated
    /// calls don't queue extra loads.
    /// </summary>
    public static void Reload()
    {
        if (Application.isLoadingLevel == false) Application.LoadLevelAsync("Loading");
    }

    /// <summary>
    /// Fills sprites from the end of the attribute list: with attributes [a, b, c] and two sprites,
    /// sprite 0 shows c and sprite 1 shows b. Sprites beyond the list length are hidden.
    /// </summary>
    public static void SetAttributeImage(PatchBlock block, PatchBlock.Sprite[] attributeSprite, List<uint> attributeList)
    {
        for (int i = 0; i < attributeSprite.Length; i++)
        {
            PatchBlock.Sprite sprite = attributeSprite[i];
            if (i < attributeList.Count)
            {
                sprite._frame._hidden = false;
                sprite._map = UIAtlasMap.GetAttributeIndex(UIAtlasMap.ATTRIBUTE_TYPE.AttributeIcon, (int)attributeList[(attributeList.Count - 1) - i]);
            }
            else
            {
                sprite._frame._hidden = true;
            }
            block.InvalidateFrame(sprite._frame);
            block.InvalidateSprite(sprite);
        }
    }

    /// <summary>
    /// Shows the table text for the message, or the raw message when the lookup is empty. The
    /// button reloads the game.
    /// </summary>
    public static void ShowReloadErrorPopup(string errorMessage)
    {
        PopupWindow popup = new PopupWindow();
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._onClickAction += new System.Action<CommonPopup.CLICK_BUTTON>((CommonPopup.CLICK_BUTTON clickBtn) =>
        {
            Reload();
        });
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;

        string str = PatchWorker.singleton.StringForKey(errorMessage);

        if (str.Length > 0)
        {
            popup._text = str;
        }
        else
        {
            popup._text = errorMessage;
        }

        CommonPopup.instance.Show(popup);
    }

    /// <summary>
    /// Like ShowReloadErrorPopup, but shows the message as given, without a table lookup.
    /// </summary>
    public static void ShowReloadPopup(string errorMessage)
    {
        PopupWindow popup = new PopupWindow();
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._onClickAction += new System.Action<CommonPopup.CLICK_BUTTON>((CommonPopup.CLICK_BUTTON clickBtn) =>
        {
            Reload();
        });
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
        popup._text = errorMessage;
        CommonPopup.instance.Show(popup);
    }

    /// <summary>
    /// Looks only for a root object named MapMountain. When that object or its camera is absent,
    /// nothing changes; if the object exists, it must carry MapBase.
    /// </summary>
    public static void EnableMapCamera(bool isEnable)
    {
        GameObject map = GameObject.Find("/MapMountain");
        if (map == null)
        {
            return;
        }
        Camera cam = map.GetComponent<MapBase>()._mapCamera;
        if (cam != null)
        {
            cam.enabled = isEnable;
        }
    }

    /// <summary>
    /// Appends the sno, deviceid and cpa parameters with '&amp;', so url must already contain a
    /// query. The deviceid value comes from CaramelString, while cpa carries GetUniqueId's value.
    /// </summary>
    public static void ShowEventWebPage(string url)
    {
        string _url = url;

        string deviceId = GetUniqueId();

        _url += "&sno=" + Caramel.instance.user._number;
        _url += "&deviceid=" + CaramelController.CaramelString(null, 5/*LoginInfo*/);
        _url += "&cpa=" + deviceId;

        OpenWebPage("Event", _url);
    }

    /// <summary>
    /// Registers OnCloseHSPWeb for the Loading.Nomad flavor and flushes pending actions before the
    /// web view opens.
    /// </summary>
    public static void OpenWebPage(string title, string webUrl)
    {
        CaramelBehaviour.FlavorHandler(ref Caramel.instance.OnFlavor, OnCloseHSPWeb, "Loading.Nomad");
        ActionManager.instance.OnSendActions();
        CaramelBehaviour.controller.LaunchWeb(title, webUrl);
    }

    /// <summary>
    /// While the flavor is present, caps the frame rate at 5. Once it is gone, restores 30 and
    /// unsubscribes.
    /// </summary>
    static void OnCloseHSPWeb(Flavor flavor)
    {
        if (flavor.gone == false)
        {
            Application.targetFrameRate = 5;
            return;
        }

        Application.targetFrameRate = 30;
        CaramelBehaviour.RemoveHandler(ref Caramel.instance.OnFlavor, OnCloseHSPWeb);
    }

    /// <summary>
    /// Magic pot send capacity plus the level's socialBenefit bonus, with 0 bonus when the level
    /// has no entry; capacity 10 and bonus 5 give 15.
    /// </summary>
    public static uint GetGemSendCapacity()
    {
        uint magicPotLevelGap = 0;
        uint userLevel = (uint)GameData.data._playerInfo.level;
        if (MasterData.data.socialBenefit.ContainsKey(userLevel))
        {
            magicPotLevelGap = MasterData.data.socialBenefit[userLevel].magicPot;
        }
        return MasterData.data.magicPot[(uint)GameData.data._playerInfo.magicPotSerialNo].sendCapacity + magicPotLevelGap;
    }
    /// <summary>
    /// Same pattern with setup's daily booster base and the activeBooster bonus.
    /// </summary>
    public static uint GetBoosterPerDay()
    {
        uint boosterCountGap = 0;
        uint userLevel = (uint)GameData.data._playerInfo.level;
        if (MasterData.data.socialBenefit.ContainsKey(userLevel))
        {
            boosterCountGap = MasterData.data.socialBenefit[userLevel].activeBooster;
        }
        return MasterData.data.setup.unBoosterPerDay + boosterCountGap;
    }
    /// <summary>
    /// Same pattern with the daily food base and the specialCrop bonus.
    /// </summary>
    public static uint GetFoodPerDay()
    {
        uint FoodGap = 0;
        uint userLevel = (uint)GameData.data._playerInfo.level;
        if (MasterData.data.socialBenefit.ContainsKey(userLevel))
        {
            FoodGap = MasterData.data.socialBenefit[userLevel].specialCrop;
        }

        return MasterData.data.setup.unFoodPerDay + FoodGap;
    }

    /// <summary>
    /// True for 0 ≤ index &lt; Count, so an empty list rejects every index.
    /// </summary>
    public static bool isInRange(IList list, int index)
    {
        return (0 <= index) && index < list.Count;
    }


    /// <summary>
    /// Market URL with the invitation id appended as rf.
    /// </summary>
    public static string GetInstallUrl()
    {
        return CaramelBehaviour.controller._marketUrl + "&rf=" + UIOption.GetInvitationID();
    }

    public static string GetDownloadFolder()
    {
        return "http://" + Caramel.instance.controller.addresses[CaramelController.Address.Update] + ":" + Caramel.instance.controller.ports[CaramelController.Address.Update] + Caramel.instance.controller.uris[CaramelController.Address.Update] + "/";
    }

    /// <summary>
    /// Server zones other than REAL use the alpha image host.
    /// </summary>
    public static string GetNoticeDownloadFolder()
    {
        if (CaramelBehaviour.controller._serverZone != CaramelController.ServerZone.REAL)
        {
            return "http://alpha-images.example/hsp/common/wooparooen/";
        }
        else
        {
            return "http://images.example/hsp/common/wooparooen/";
        }
    }

    /// <summary>
    /// Default size of 512 × 512.
    /// </summary>
    public static Texture2D LoadImage(string path)
    {
        return LoadImage(path, 512, 512);
    }

    /// <summary>
    /// Reads the file's bytes and loads them into a new texture. PNG paths, matched
    /// case-insensitively, use ARGB32 and others ETC_RGB4. A missing file or an IOException on open
    /// returns null.
    /// </summary>
    public static Texture2D LoadImage(string path, int width, int height)
    {
        if (!File.Exists(path))
        {
            return null;
        }

        FileStream fileStrem = null;

        try
        {
            fileStrem = new FileStream(path, FileMode.Open, FileAccess.Read);
        }
        catch (IOException)
        {
            return null;
        }

        if (fileStrem == null)
        {
            return null;
        }

        byte[] buffer = new byte[fileStrem.Length];
        int datalen = (int)fileStrem.Length;
        fileStrem.Read(buffer, 0, datalen);
        fileStrem.Close();

        TextureFormat textureFormat = TextureFormat.ARGB32;

        bool isPng = path.ToLower().EndsWith(".png");
        if (isPng == false)
        {
            textureFormat = TextureFormat.ETC_RGB4;
        }

        Texture2D texture = new Texture2D(width, height, textureFormat, false);

        if (texture == null)
        {
            return null;
        }

        texture.LoadImage(buffer);

        return texture;
    }

    /// <summary>
    /// True only when the id matches and isNoGuild reports that the player is in a guild.
    /// </summary>
    public static bool isMyGuild(long guildId)
    {
        return GameData.data._playerInfo._nMyGuildid == guildId 
            && !UIGuildList.isNoGuild(GameData.data._playerInfo._nMyGuildid, GameData.data._playerInfo._unGuildJoinWait);
    }

    /// <summary>
    /// Tests one bit counted from the least significant: 5 (binary 101) has bits 0 and 2 set and
    /// bit 1 clear.
    /// </summary>
    public static bool isBitSet(byte number, int bitIndex)
    {
        int value = (number >> bitIndex) & 0x01;
        return value != 0;
    }

    /// <summary>
    /// Keeps the text after the first '?', then splits on '&amp;' and each piece on '=':
    /// "x?a=1&amp;b=2&amp;c" gives {a:1, b:2}. Pieces without exactly one '=' are dropped, and a
    /// repeated key makes Add throw. Null or empty input gives an empty dictionary, and values are
    /// not unescaped here.
    /// </summary>
    public static Dictionary<string, string> ReferrerStringToKeyValue(string str)
    {
        Dictionary<string, string> result = new Dictionary<string,string>();
        if(str == null || str == string.Empty)
        {
            return result;
        }
        
        int queryLastIndexaa = str.IndexOf('?');

        if(queryLastIndexaa != -1)
        {
            str = str.Substring(queryLastIndexaa + 1);
        }

        string[] values = str.Split('&');
        for(int i = 0; i < values.Length; ++i)
        {
            string[] key_value = values[i].Split('=');
            if(key_value.Length == 2)
            {
                result.Add(key_value[0], key_value[1]);
            }
        }
        return result;
    }

    /// <summary>
    /// Appends the user number so keys differ per account.
    /// </summary>
    public static string GetUniqueKey(string basicKey)
    {
        return basicKey + Caramel.instance.user._number;
    }

    /// <summary>
    /// Saves the orientation, registers the closer, forces portrait and opens the page. OpenWebPage
    /// also adds its own frame-rate handler.
    /// </summary>
    public static void OpenHSPWebViewInPortrait(string title, string url)
    {
        _prevOrientation = Screen.orientation;

        CaramelBehaviour.FlavorHandler(ref Caramel.instance.OnFlavor, OnCloseHSPWebViewInPortrait, "Loading.Nomad");
        Screen.orientation = ScreenOrientation.Portrait;
        OpenWebPage(title, url);
    }
    private static ScreenOrientation _prevOrientation = ScreenOrientation.AutoRotation;

    /// <summary>
    /// Acts only once the flavor is gone, then unsubscribes itself.
    /// </summary>
    static void OnCloseHSPWebViewInPortrait(Flavor flavor)
    {
        if (flavor.gone == false)
        {
            return;
        }
        CaramelBehaviour.RemoveHandler(ref Caramel.instance.OnFlavor, OnCloseHSPWebViewInPortrait);

        Screen.orientation = _prevOrientation;
        Screen.orientation = ScreenOrientation.AutoRotation;
    }

    /// <summary>
    /// Filled lazily from the bundled Etc/CustomData text.
    /// </summary>
    public static Dictionary<string, string> _customData = new Dictionary<string, string>();
    /// <summary>
    /// Loads the table on any call that finds it empty. Each line splits on tab into key and value,
    /// and lines without exactly one tab are skipped. A file with no valid lines leaves it empty,
    /// so the load repeats on later calls, and a repeated key makes Add throw. Unknown keys return
    /// defaultData.
    /// </summary>
    public static string GetCustomData(string key, string defaultData = "")
    {
        string result = defaultData;

        if(_customData.Count == 0)
        {
            TextAsset data = Global.LoadResourceText("Etc/CustomData");
            if(data == null)
            {
                return result;
            }
            

            string[] vals = data.text.Split('\n');
            foreach (string valStr in vals)
            {
                string[] val = valStr.Split('\t');
                if(val.Length != 2)
                {
                    continue;
                }

                _customData.Add(val[0], val[1]);
            }
        }
        if (_customData.ContainsKey(key))
        {
            result = _customData[key];
        }

        return result;
    }

    /// <summary>
    /// Resource units per gem at a level, where 0 means the player's level. It takes the first
    /// gem-trade item of this type priced 30 and divides that item's count for the level by 30; a
    /// count of 600 gives 20. Returns 0 when no item qualifies or the level is outside the list.
    /// </summary>
    public static double GetResourcePer1GemForLevel(uint typeno, int level =0)
    {
        if (level == 0)
        {
            level = GameData.data._playerInfo.level;
        }

        double result = 0;

        foreach (Master_GemTradeItem mGTItem in MasterData.data.gemTradeItems.Values)
        {
            if (mGTItem.itemTypeNo == typeno && mGTItem.price == 30)    //30은 한개당 비용이다.
            {
                int levelIndex = level - 1;
                if(mGTItem.countPerUserLevel.Count > levelIndex && levelIndex >= 0)
                {
                    result = (double)mGTItem.countPerUserLevel[levelIndex] / (double)mGTItem.price;
                    break;
                }
            }
        }

        return result;
    }
    /// <summary>
    /// Below the bound level (custom data WooparooHatchCalcLevel, default 15), returns rewardExp.
    /// From the bound on: sqrt(summed reqExp from bound to level × expFactor) × level + rewardExp,
    /// rounded down to a multiple of 100. Level 15 with summed exp 400, expFactor 1 and rewardExp
    /// 50 gives 20 × 15 + 50 = 350, then 300.
    /// </summary>
    public static uint GetWooparooHatchExp(Master_Wooparoo mWoo)
    {
        uint olden = mWoo.rewardExp;

        short level = GameData.data._playerInfo.level;
        string levelStr = GetCustomData("WooparooHatchCalcLevel", "15");
        short boundLevel;
        if(!short.TryParse(levelStr, out boundLevel))
        {
            boundLevel = 15;
        }

        if (level >= boundLevel)
        {
            ulong startLevelExp = GetAccumulateLevelExp(level, (byte)boundLevel);

            olden = (uint)(System.Math.Sqrt(startLevelExp * mWoo.expFactor) * level + mWoo.rewardExp);
            // Subtracting the remainder rounds down: 1234 becomes 1200.
            olden = olden - olden % 100;
        }
        return olden;
    }

    /// <summary>
    /// Inclusive sum of reqExp from fromLevel to level; levels missing from the table add nothing.
    /// </summary>
    private static ulong GetAccumulateLevelExp(int level, byte fromLevel = 1)
    {
        ulong exp = 0;
        for (byte i = fromLevel; i <= level; ++i)
        {
            if (MasterData.data.userLevels.ContainsKey(i))
            {
                exp += MasterData.data.userLevels[i].reqExp;
            }
        }

        return exp;
    }


    /// <summary>
    /// Gem-priced decorations earn price × per-gem resource rate × fBuyDecoExpRate, using the type
    /// number keyed by that id in typenoList. Without that entry the result is 0. Other decorations
    /// use rewardExp.
    /// </summary>
    public static uint GetDecorationExp(Master_Decoration masterDeco)
    {
        uint result = 0;
        if(masterDeco.priceType == 2/*ePriceType.Gem*/)
        {
            //Emerald Crystal (bead_30_jewel)
            ushort typeNo;
            if(MasterData.data.typenoList.ContainsKey(105740170))
            {
                typeNo = MasterData.data.typenoList[105740170];

                double resourcePer1PerGem = GetResourcePer1GemForLevel(typeNo);
                result = (uint)(masterDeco.price * resourcePer1PerGem * MasterData.data.setup.fBuyDecoExpRate);
            }
        }
        else
        {
            result = masterDeco.rewardExp;
        }

        return result;
    }
    /// <summary>
    /// Same formula with fSellManaRate, falling back to sellPrice for decorations not priced in
    /// gems.
    /// </summary>
    public static uint GetDecorationSellPrice(Master_Decoration masterDeco)
    {
        uint result = 0;
        if (masterDeco.priceType == 2/*ePriceType.Gem*/)
        {
            //Emerald Crystal (bead_30_jewel)
            ushort typeNo;
            if (MasterData.data.typenoList.ContainsKey(105740170))
            {
                typeNo = MasterData.data.typenoList[105740170];

                double resourcePer1PerGem = GetResourcePer1GemForLevel(typeNo);
                result = (uint)(masterDeco.price * resourcePer1PerGem * MasterData.data.setup.fSellManaRate);
            }
        }
        else
        {
            result = masterDeco.sellPrice;
        }
        return result;
    }

    /// <summary>
    /// Resizes the share button to text width + 36 margin + 64 image and shifts icon and text left
    /// by half the growth so they stay centered, returning that shift. Text 100 wide on a 160
    /// button gives width 200, gap 40 and shift 20. Returns 0 when the width already matches or a
    /// piece is missing.
    /// </summary>
    public static float FixShareButtonWidth(PatchBlock.Control btnShare, PatchBlock block
        , string btnShareTextFrameName = "BtnShare_Text"
        , string btnShareBGFrameName = "BtnShare_Image"
        , string btnShareIconFrameName = "BtnShare_FacebookIcon")
    {
        float offset = 0.0f;

        //set Text
        PatchBlock.Text textFrame = block.FindPiece<PatchBlock.Text>(btnShareTextFrameName);
        if (textFrame == null)
        {
            return offset;
        }
        int textSizeX = Global.GetTextWidth(textFrame, block);

        const int leftTextMargin = 36;
        const int imageWidth = 64;

        int adjustSizeX = textSizeX + leftTextMargin + imageWidth;

        if (btnShare._width != adjustSizeX)
        {
            //backGround 
            PatchBlock.Sprite3 spriteBG = block.FindPiece<PatchBlock.Sprite3>(btnShareBGFrameName);
            if (spriteBG == null)
            {
                return offset;
            }

            PatchBlock.Sprite spriteIcon = block.FindPiece<PatchBlock.Sprite>(btnShareIconFrameName);
            if (spriteIcon == null)
            {
                return offset;
            }

            // A shrinking button gives a negative gap, which moves the pieces right.
            float moveGap = (float)adjustSizeX - btnShare._width;
            float movePosition = moveGap / 2.0f;

            spriteBG._width = adjustSizeX;
            block.InvalidateSprite3(spriteBG);

            //Icon : Center
            spriteIcon._frame._position.x -= movePosition;
            block.InvalidateFrame(spriteIcon._frame);

            textFrame._frame._position.x -= movePosition;
            block.InvalidateFrame(textFrame._frame);


            btnShare._width = adjustSizeX;
            block.InvalidateControl(btnShare);

            offset = movePosition;
        }

        return offset;
    }

    /// <summary>
    /// Version and build number joined by a dot.
    /// </summary>
    public static string GetClientVersion()
    {
        return CaramelBehaviour.controller._clientVersion + "." + CaramelBehaviour.controller._buildNumber;
    }

    /// <summary>
    /// Maps the reward's type number to its message id and grants count through the matching adder.
    /// Coupon rewards pick the coupon kind by serialNo 2, 3 or 4. Other ids or serials grant
    /// nothing, and nothing happens without GameInfo.
    /// </summary>
    public static void AddRewardImmediatly(ushort typeNo, int count, int serialNo)
    {
        if (GameInfo.instance == null)
        {
            return;
        }

        uint id = GetMasterDataMsgIdFromTypeNo(typeNo);

        switch (id)
        {
            case 105740170: //Emerald Crystal (bead_30_jewel)
                GameInfo.instance.AddManaball(count);
                break;
            case 241619578: //Apple of Yahwa (bead_10_apple)
                GameInfo.instance.AddFood(count);
                break;
            case 36958298: //Special Crop (item_21_mana_plant)
                GameInfo.instance.AddGem(count);
                break;
            case 171709978: //Rollo Jar (bead_702003_jar)
                GameData.data._mapInfo._roopaJar.AddPoop((uint)count);
                break;
            case 81114090:
                GameInfo.instance.AddExp((uint)count);
                break;
            case 61209626: //Ruby (bead_20_ruby)
                GameInfo.instance.AddRuby(count);
                break;
            case 226007322: //Wooparoo Coupon (item_22_gacha_ticket)
                switch (serialNo)
                {
                    case 2:
                        GameData.data._playerInfo.AddCoupon(MasterData.COUPON_TYPE.GACHATICKET, count);
                        break;
                    case 3:
                        GameData.data._playerInfo.AddCoupon(MasterData.COUPON_TYPE.PREMIUMGACHATICKET, count);
                        break;
                    case 4:
                        GameData.data._playerInfo.AddCoupon(MasterData.COUPON_TYPE.LUCKYUPTICKET, count);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Adding reuses or registers the BlingBling transition, selects it, adds a size timeline to
    /// 0.95 on the frame and starts it ping-ponging over 0.4 s. Removing drops every timeline in
    /// that transition that targets the same block, group and frame.
    /// </summary>
    public static void AddMarkBlingBlingAni(PatchTransition transition, PatchUI.CellArgs arg, bool isAdd, PatchBehaviour.Frame frame)
    {
        if (isAdd)
        {
            // A Vector2 assigned to a Vector3 leaves z at 0.
            Vector3 targetScale = new Vector2(0.95f, 0.95f);
            int animationID = transition._ids.IndexOf("BlingBling");
            if (animationID < 0)
            {
                animationID = transition._ids.Count;
                transition.Add("BlingBling");
            }

            transition._transition = animationID;

            PatchTransition.Timeline time = transition.AddTimeline(PatchTransition.Type.kSize, null, arg.block._groups.IndexOf(arg.group), arg.group._frames.IndexOf(frame));
            time._values[(int)PatchTransition.TimeKey.kTimeKeyTo] = (PatchTransition.Value)targetScale;
            transition.Begin(UnityEngine.WrapMode.PingPong, 0.4f);
        }
        else
        {
            int animationID = transition._ids.IndexOf("BlingBling");
            if (animationID >= 0)
            {
                ulong target = PatchTransition.Timeline.Target(arg.block.GetInstanceID(), arg.block._groups.IndexOf(arg.group), arg.group._frames.IndexOf(frame));
                transition._transitions[animationID].RemoveAll(t => t.Target(arg.block) == target);
            }
        }
    }

    /// <summary>
    /// Like GetDownloadFolder but for any address: addresses and ports are indexed by the enum's
    /// integer value, and there is no trailing slash.
    /// </summary>
    public static string GetCaramelURL(CaramelController.Address adress)
    {
        int index = (int)adress;
        string url = "http://" + CaramelBehaviour.controller._addresses[index] + ":" + CaramelBehaviour.controller._ports[index] + CaramelBehaviour.controller.uris[adress];

        return url;
    }
}
