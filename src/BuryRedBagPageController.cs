/*
 * Opens the page for burying a keyword envelope at the user's location and sends that request.
 * Show builds the page, ties the encrypt check box to the static Is_Encrypt, picks a default
 * keyword, and creates three native edit boxes (count, total and keyword) that the bury button
 * hands to BuryRedpack. BuryRedpack validates the inputs, converts the yuan total to cents and
 * sends SetKlRedpack. On status "1" it stores the returned envelope as MapPage.buryData, pins it
 * to the map and lowers the local balance.
 */
using FairyGUI;
using WelroTor.Networking.GoRedpack;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;

public class BuryRedBagPageController : MonoBehaviour
{
    /// <summary>
    /// Follows the page's check box, from what it shows when the page opens; 1 asks for an
    /// encrypted envelope and is sent as encrypt.
    /// </summary>
    public static int Is_Encrypt = 1;

    public static void Show()
    {
        // 埋红包
        UI_BuryRedBagPage buryPage = UI_BuryRedBagPage.CreateInstance();

        Navigation.Push(buryPage, buryPage.m_RedBagCloseButton);
        ImageDownHelper.LoadMyAvatar(buryPage.m_Avatar.GetChild("icon").asLoader);


        //是否允许使用红包口令
        if (Global.MyVipData.allow_encrypt == 1)
        {
            buryPage.m_SelectBar.visible = true;
        }
        else if (Global.MyVipData.allow_encrypt == 0)
        {
            buryPage.m_SelectBar.visible = false;
        }

        // A ticked box asks for a secret keyword (0); each click flips the box and the flag together.
        Is_Encrypt = buryPage.m_SelectBox.selected ? 0 : 1;
        buryPage.m_SelectBox.onClick.Add(()=>
            {
                if (Is_Encrypt != 1)
                {
                    Is_Encrypt = 1;
                }
                else
                {
                    Is_Encrypt = 0;
                }
            });

        if (TwoXOrbitGesture.Inst != null)
        {
            // Orbit dragging is set to None while the bury page is open.
            TwoXOrbitGesture.Inst.SetDragState(TwoXOrbitGesture.DragMode.None);
        }

        // The title shows the balance, stored in cents, as yuan; it runs now and again on each
        // balance change while the page is registered.
        GoHelper.RegisterObserveListenerAndRun(ObserveType.Balance, delegate()
        {
            buryPage.m_TitleLabel.text = string.Format("{0:F2}", Global.myAccount.balance / 100d);
        }, buryPage);

        if (Global.DefaultRedpackKeywords != null)
        {
            // Random.Range with int bounds excludes the maximum, so any index from 0 to Count-1
            // can be picked; a Count of 3 gives 0, 1 or 2.
            Global.DefaultRedpackKeyword = Global.DefaultRedpackKeywords[UnityEngine.Random.Range(0, Global.DefaultRedpackKeywords.Count)].keyword;
        }

        if (!string.IsNullOrEmpty(Global.DefaultRedpackKeyword))
        {
            string promptText = buryPage.m_KouLing.promptText;
            int indexofEnd = promptText.IndexOf("[/color]");
            if (indexofEnd > -1)
            {
                int indexofBegin = promptText.IndexOf("]");

                string rawRedbagKeyword = promptText.Substring(indexofBegin + 1, indexofEnd - indexofBegin + 1);

                promptText = promptText.Replace(rawRedbagKeyword, Global.DefaultRedpackKeyword);
            }

            // The keyword box's prompt becomes the chosen default keyword, which BuryRedpack also
            // sends when the box is left empty.
            buryPage.m_KouLing.promptText = Global.DefaultRedpackKeyword;

        }
        //关闭界面
        buryPage.m_RedBagCloseButton.onClick.Add(() =>
            {
                Global.RemovePage(buryPage);
                if (DragEventControll.Inst != null)
                {
                    // Closing the page re-enables map touch.
                    DragEventControll.Inst.m_Touch.enabled = true;
                }
            });


        NativeEditBox nativeGeShu = NativeUiHelper.Create(buryPage.m_GeShu, null);
        NativeEditBox nativeZongE = NativeUiHelper.Create(buryPage.m_ZongE, null);
        NativeEditBox nativeKouLing = NativeUiHelper.Create(buryPage.m_KouLing, null);


        System.Collections.Generic.List<NativeEditBox> editBoxes = new System.Collections.Generic.List<NativeEditBox>();
        editBoxes.Add(nativeGeShu);
        editBoxes.Add(nativeZongE);
        editBoxes.Add(nativeKouLing);

        // All three boxes are passed to FocusNativeEdit as a list, with no single box given focus.
        MapPage.FocusNativeEdit(null, Global.DefaultCursorColor, editBoxes);
        buryPage.m_BuryButton.onClick.Add(() => { BuryRedpack(buryPage, nativeGeShu, nativeZongE, nativeKouLing); });
    }

    /// <summary>
    /// 埋红包
    /// </summary>
    public static void BuryRedpack(UI_BuryRedBagPage buryPage, NativeEditBox GeShu, NativeEditBox ZongE, NativeEditBox KouLing)
    {
        // TryParse overwrites amount, so its starting value is never used.
        double amount = 0.1;
        bool amountValid = double.TryParse(ZongE.text, out amount);

        // In the editor, amount validation is bypassed and count and total are forced to 1 further down.
        if (UnityEngine.Application.isEditor) amountValid = true;

        if (!amountValid)
        {
            Global.ShowTip("金额格式有误");
            return;
        }

        string keyword = KouLing.text;
        int maxKeyWord = 14;

        // An empty keyword falls back to the default keyword. Otherwise 14 characters are accepted
        // and 15 or more are refused.
        if (string.IsNullOrEmpty(keyword))
        {
            keyword = Global.DefaultRedpackKeyword;
        }
        else if (!string.IsNullOrEmpty(keyword))
        {
            if (keyword.Length > maxKeyWord)
            {
                Global.ShowTip("请输入字数小于14的红包口令");
                return;
            }
        }

        int count;
        // The count must parse as an int; no range check is made here.
        if (!int.TryParse(GeShu.text, out count))
        {
            Global.ShowTip("个数格式有误");
            return;
        }

        // The loading indicator is shown here and hidden first thing in the response callback.
        Global.ShowLoading();
        //设置这个此位置，用于判断广告弹序
        Global.SendRedBagOrMsg = true;


        // Yuan becomes integer cents. The rounding takes off the floating-point error (0.29 * 100 is
        // 28.999...), and the cast still drops a fraction of a cent: 1.239 becomes 123.
        int total = (int)System.Math.Round(System.Convert.ToDouble(ZongE.text) * 100, 2);

        if (Application.isEditor)
        {
            count = 1;
            total = 1;
        }

        SetKlRedpackRequest req = new SetKlRedpackRequest()
        {
            latitude = GoHelper.MyBaiduLocation.wgLat,
            longitude = GoHelper.MyBaiduLocation.wgLon,
            count = count,
            total = total,
            keyword = keyword,
            encrypt = Is_Encrypt
        };

        SetKlRedpack fr = new SetKlRedpack();
        fr.Send(req, delegate(SetKlRedpackResponse response)
        {
            Global.HideLoading();
            if (!string.IsNullOrEmpty(response.data.msg)) Global.ShowTip(response.data.msg);

            // Status comes back as a string here; "1" is success.
            if (response.data.status == "1")
            {
                //GET GPS
                GPS hidePoint = PositionUtil.bd09_To_Gps84(response.data.cluster_index.latitude, response.data.cluster_index.longitude);
                response.data.redpack_info.latitude = hidePoint.wgLat;
                response.data.redpack_info.longitude = hidePoint.wgLon;
                response.data.redpack_info.pointType = MapInfoPointType.Redpack;

                // isBuryOp and buryData are set before PinASelfRedpackToMap is called.
                MapPage.isBuryOp = true;
                MakeBuryPoi(response);
                MapPage.Inst.PinASelfRedpackToMap();

                //埋红包成功后更新余额
                Global.UpdateBalance((int)(Global.myAccount.balance - response.data.redpack_info.total_kl_money));
                // The page is removed only on success, so after a failure it stays open with its
                // inputs.
                Global.RemovePage(buryPage);
            }
            else
            {
                // A non-empty server message has already been shown as a tip, so status-specific
                // tips appear only when the message is empty.
                if (string.IsNullOrEmpty(response.data.msg))
                {
                    if (response.data.status == "-1")
                    {
                        Global.ShowTip("单个红包的币值不能小于0.01个元");
                    }
                    else if (response.data.status == "-2")
                    {
                        Global.ShowTip("创建红包失败");
                    }
                    else
                    {
                        Global.ShowTip(string.Format("错误码：{0}", response.data.status));
                    }
                }
            }

        }, null, null, true);
    }

    private static void MakeBuryPoi(SetKlRedpackResponse response)
    {
        // Stores the new envelope's info in MapPage.buryData, replacing whatever it held before.
        MapPage.buryData = response.data.redpack_info;
    }
}
