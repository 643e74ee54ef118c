/*
 * Builds the withdrawal history page and the withdrawal flow opened from it, all as closures
 * inside one static Show method. Show pushes the history page, binds its balance label and take
 * button to balance updates, fetches the first page of transfers and slides the page in. The take
 * button opens an entry page with native edit boxes for name and amount, a fee label recomputed on
 * every DeductibleRate message, and a next button that checks the input and opens a six-digit
 * password pad. Filling the pad sends the withdrawal. Money values are kept in hundredths of the
 * displayed unit.
 */
using FairyGUI;
using DG.Tweening;
using WelroTor.Networking.GoPay;
using WelroTor.Response;
using WelroTor.Request;
using KoalaGoApp.KoalaGoAppGUI;
using com.ootii.Messages;
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

public class CashListPageController : MonoBehaviour
{


    #region 提现记录页面

    /// <summary>
    /// Every page created later is captured by the closures below, which lets the success result
    /// page remove all of them at once.
    /// </summary>
    public static UI_CashListPage Show()
    {
        var cashPage = UI_CashListPage.CreateInstance();
        Navigation.Push(cashPage,cashPage.m_BackButton);
        
        // Balances are stored in hundredths, so 12345 shows as 123.45. A negative takeable amount
        // is clamped to 0, which both grays and disables the take button. cashPage is passed along
        // with the handler as its last argument.
        GoHelper.RegisterObserveListenerAndRun(ObserveType.Balance, () =>
        {
            cashPage.m_MoneyLabel.text = String.Format("{0:F2}", Global.myAccount.balance / 100.0);
            var takeMoney = Global.AvailableTakeMoney;
            takeMoney = Math.Max(0, takeMoney);
            cashPage.m_TakeButton.title = String.Format("{0:F2}元可提现", takeMoney / 100.0F);
            cashPage.m_TakeButton.grayed = takeMoney == 0;
            cashPage.m_TakeButton.enabled = takeMoney > 0;
        }, cashPage);

        //兼容iphonX 加virltual 基础红包无法显示
        MapPage.SetListVirtualAndMakeEmpty(cashPage.m_HistoryList);

        // Only the first 20 records are requested, and no further pages are loaded here.
        new GetTransferList().Send(new GetTransferListRequest
        {
            page = 1,
            size = 20
        }, response =>
        {
            // The renderer indexes response.data, so it is assigned before numItems, whose setter
            // makes the list render its items. Items of any other type are left as they are.
            cashPage.m_HistoryList.itemRenderer = (index, item) =>
            {
                if (item.GetType() == typeof(UI_CashListItem))
                {
                    var cashItem = (UI_CashListItem)item;
                    cashItem.title = response.data[index].log_title;
                    var cash = response.data[index].amount;
                    // Positive amounts get an explicit plus sign, negatives carry their own minus,
                    // and zero gets neither: 500 shows +5.00 and -250 shows -2.50. Both labels
                    // take the color chosen by the sign.
                    cashItem.m_LabelCash.text=String.Format("{0}{1:F2}", cash > 0 ? "+" : String.Empty, cash / 100.0);
                    Color color=cash>0? new Color(0.4f, 0.768627451f, 0.470588235f):new Color(0.945098039f, 0.349019608f, 0.349019608f);
                    cashItem.m_LabelCash.color = color;
                    cashItem.m_cashLabel.color = color;
                    cashItem.m_LabelBalance.text = String.Format("余额: {0:F2}", response.data[index].balance / 100.0);
                    cashItem.m_LabelTime.text = response.data[index].log_time.GetFullDateTimeString();
                }
            };
            cashPage.m_HistoryList.numItems = response.data.Count;
        });

        cashPage.m_BackButton.onClick.Add(() =>
        {
            // The page slides to x = 750 over 0.2 s and is removed only when the tween completes.
            // Map drag touch is re-enabled at once, if the drag controller exists.
            cashPage.TweenMoveX(750, 0.2F).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                Global.RemovePage(cashPage);
            });

            if (DragEventControll.Inst != null)
                DragEventControll.Inst.m_Touch.enabled = true;
           
        });

        cashPage.m_TakeButton.onClick.Add(() =>
        {
            //未绑定手机号
            if (string.IsNullOrEmpty(Global.currentUserInfo.phone))
            {
                // Without a phone number, the password setting page is shown and the entry page is
                // never built.
                MapPage.ShowPwdSettingPage(null, null);
                return;
            }

            var takePage = UI_TakeCashPage.CreateInstance();
            Navigation.Push(takePage,takePage.m_closeButton);
            ImageDownHelper.LoadMyAvatar(takePage.m_avatar.GetChild("icon").asLoader);
            GoHelper.RegisterObserveListenerAndRun(ObserveType.Balance, () =>
            {
                // This label shows the takeable amount without the clamp to 0 used on the take
                // button.
                takePage.m_AvailableMoney.text = String.Format("{0:F2}元可提现", Global.AvailableTakeMoney / 100.0F);
            }, takePage);

            takePage.m_closeButton.onClick.Add(() =>
            {
                // The native edit boxes are cleared before the page goes, since they are separate
                // objects and not children of the page.
                NativeUiHelper.Clear();
                Global.RemovePage(takePage);
            });

            //拉取扣费比
            if (Global.DeductibleRate < 0)
            {
                // A negative rate means it has not been fetched yet. The fetch stores it and sends
                // the DeductibleRate message, so the fee label recomputes with the loaded value.
                Global.ShowLoading();
                new GetDeductibleRate().Send(new GetDeductibleRateRequest
                {
                }, deductibleRateResponse =>
                {
                    Global.DeductibleRate = deductibleRateResponse.data;
                    MessageDispatcher.SendMessage(ObserveType.DeductibleRate.ToString());
                    Global.HideLoading();
                });
            }

            var nameEditBox = NativeUiHelper.Create(takePage.m_NameLabel);
            MapPage.FocusNativeEdit(nameEditBox, Global.DefaultCursorColor);

            // This edit callback and the onChanged handler below both send the DeductibleRate
            // message, so the fee follows the amount as it is typed.
            var amountEditBox = NativeUiHelper.Create(takePage.m_AmountLabel,v=>
            {
                MessageDispatcher.SendMessage(ObserveType.DeductibleRate.ToString());
            });
            MapPage.FocusNativeEdit(null, Global.DefaultCursorColor,new List<NativeEditBox>(){amountEditBox});

            GoHelper.RegisterObserveListenerAndRun(ObserveType.DeductibleRate, () =>
            {
                // Comparing with -0.5 skips the negative not-fetched rate. For amount 50 and rate
                // 0.6 the fee is 50 * 0.6 / 100 = 0.30, shown as 手续费0.30元. Text that does not
                // parse as an integer leaves the label unchanged.
                if (Global.DeductibleRate > -0.5)
                {
                    int amount = 0;
                    if (Int32.TryParse(amountEditBox.text, out amount))
                    {
                        Debug.Log(String.Format("amount: {0}, deductibleRate: {1}", amount, Global.DeductibleRate));
                        var cash = amount * Global.DeductibleRate / 100.0;
                        takePage.m_ShouXuFei.text = String.Format("手续费{0:F2}元", cash);
                    }
                }
            }, takePage);

            takePage.m_AmountLabel.onChanged.Add(()=>
            {
                MessageDispatcher.SendMessage(ObserveType.DeductibleRate.ToString());
            });

            takePage.m_nextButton.onClick.Add(() =>
            {
                if (string.IsNullOrEmpty(nameEditBox.text))
                {
                    Global.ShowTip("请输入真实姓名");
                    return;
                }

                int amount = 0;
                if (Int32.TryParse(amountEditBox.text, out amount))
                {
                    // Entered amounts are whole units while AvailableTakeMoney is in hundredths,
                    // so the amount is multiplied by 100 in long arithmetic. Entering 3 against
                    // 250 available compares 300 > 250 and is refused. Amounts below 2 are refused
                    // next.
                    if (amount * 100L > Global.AvailableTakeMoney)
                    {
                        Global.ShowTip("爆啦爆啦，余额不足");
                        return;
                    }

                    if (amount < 2.0F)
                    {
                        Global.ShowTip("每笔至少提现2元");
                        return;
                    }
                }
                else
                {
                    Global.ShowTip("提取数额含有非数字字符");
                    return;
                }


                // The edit box text is copied into the page labels before Clear(false) removes the
                // native boxes. The labels keep the values, and the result page later reads the
                // amount from m_AmountLabel.
                takePage.m_NameLabel.text = nameEditBox.text;
                takePage.m_AmountLabel.text = amountEditBox.text;
                NativeUiHelper.Clear(false);
               
                var pwdInputPage = UI_PwdInputPage.CreateInstance();
                Navigation.Push(pwdInputPage,pwdInputPage.m_backButton);

                pwdInputPage.m_backButton.onClick.Add(() =>
                {
                    Global.RemovePage(pwdInputPage);
                    // Going back recreates the native boxes and reassigns the captured variables,
                    // so the fee handler and a later withdrawal read the new boxes.
                    nameEditBox = NativeUiHelper.Create(takePage.m_NameLabel);
                    MapPage.FocusNativeEdit(null, Global.DefaultCursorColor, new List<NativeEditBox>(){nameEditBox});
                    amountEditBox = NativeUiHelper.Create(takePage.m_AmountLabel, v =>
                    {
                        MessageDispatcher.SendMessage(ObserveType.DeductibleRate.ToString());
                    });
                    MapPage.FocusNativeEdit(null, Global.DefaultCursorColor, new List<NativeEditBox>() { amountEditBox });
                    
                });

                MessageDispatcher.SendMessage(ObserveType.DeductibleRate.ToString());
                var inputs = new GTextField[]
                {
                    pwdInputPage.m_pwdInput0,
                    pwdInputPage.m_pwdInput1,
                    pwdInputPage.m_pwdInput2,
                    pwdInputPage.m_pwdInput3,
                    pwdInputPage.m_pwdInput4,
                    pwdInputPage.m_pwdInput5
                };
                // Holds the entered digits in order. Its count is also the index of the next dot
                // slot in inputs.
                List<string> inputNums = new List<string>();

                pwdInputPage.m_PwdKeyboard.m_LeiXing.selectedIndex = 1;
                MessageDispatcher.SendMessage(ObserveType.DeductibleRate.ToString());

                Action inputFinish = () =>
                {
                    StringBuilder pwdSB = new StringBuilder();
                    inputNums.ForEach(o =>
                    {
                        pwdSB.Append(o);
                    });

                    Global.ShowLoading();

                    // Converts the whole units to hundredths, so 12 is sent as 1200, and sends the
                    // concatenated digits as pwd.
                    new Withdraw().Send(new WithdrawRequest
                    {
                        amount = Convert.ToInt32(amountEditBox.text)*100,
                        pwd = pwdSB.ToString(),
                        realname = nameEditBox.text
                    }, response =>
                    {
                        Global.HideLoading();

                        // Any status other than 1 shows the server message and leaves every page
                        // open. Status 1 opens a result page whose close removes the result,
                        // password, entry and history pages.
                        if (response.data.status != 1)
                        {
                            Global.ShowTip(response.data.msg);
                        }
                        else
                        {
                            var resultPage = UI_ResultPage.CreateInstance();
                            Navigation.Push(resultPage,resultPage.m_CloseButton);
                            resultPage.m_CloseButton.onClick.Add(() =>
                            {
                                Global.RemovePage(resultPage);
                                Global.RemovePage(pwdInputPage);
                                Global.RemovePage(takePage);
                                Global.RemovePage(cashPage);
                            });

                            resultPage.m_DescLabel.text = String.Format("本次成功提现{0}元\n请留意微信零钱的到账情况",
                                takePage.m_AmountLabel.text);

                            // The local balance is reduced by withdraw_kl_money from the reply,
                            // not by the requested amount.
                            Global.UpdateBalance((int)(Global.myAccount.balance - response.data.withdraw_kl_money));
                        }
                       

                    },() =>
                    {
                        // This second callback also pushes a result page, but without a close
                        // handler or description text.
                        var resultPage = UI_ResultPage.CreateInstance();
                        Navigation.Push(resultPage, resultPage.m_CloseButton);
                    },null,true);
                };

                Action<EventContext> numAction = context =>
                {
                    // Presses past six digits are ignored. The sixth press fills the last slot and
                    // starts inputFinish: after five digits, inputs[5] gets the dot and the
                    // request is sent.
                    if (inputNums.Count >= 6)
                    {
                        return;
                    }

                    // The digit recorded is the pressed button's title.
                    var btn = (GButton)context.sender;
                    inputs[inputNums.Count].text = "●";
                    inputNums.Add(btn.title);

                    if (inputNums.Count == inputs.Length)
                    {
                        inputFinish();
                    }
                };

                Action<EventContext> delAction = context =>
                {
                    // Delete does nothing with no digits. Otherwise it drops the last digit and
                    // clears that slot: with three digits, inputs[2] is emptied.
                    if (inputNums.Count < 1)
                    {
                        return;
                    }

                    inputNums.RemoveAt(inputNums.Count - 1);
                    inputs[inputNums.Count].text = string.Empty;
                };

                var nums = new GButton[]
                {
                    pwdInputPage.m_PwdKeyboard.m_Num0,
                    pwdInputPage.m_PwdKeyboard.m_Num1,
                    pwdInputPage.m_PwdKeyboard.m_Num2,
                    pwdInputPage.m_PwdKeyboard.m_Num3,
                    pwdInputPage.m_PwdKeyboard.m_Num4,
                    pwdInputPage.m_PwdKeyboard.m_Num5,
                    pwdInputPage.m_PwdKeyboard.m_Num6,
                    pwdInputPage.m_PwdKeyboard.m_Num7,
                    pwdInputPage.m_PwdKeyboard.m_Num8,
                    pwdInputPage.m_PwdKeyboard.m_Num9
                };

                foreach (var numButton in nums)
                {
                    // All ten digit buttons share numAction.
                    numButton.onClick.Add(context => { numAction(context); });
                }

                pwdInputPage.m_PwdKeyboard.m_Del.onClick.Add(context => { delAction(context); });
            });

            //临时加载中界面,提现页面输入框属于非ugui对象(会飘到最上层)
            if (string.IsNullOrEmpty(Global.currentUserInfo.phone))
            {
                nameEditBox.gameObject.SetActive(false);
                amountEditBox.gameObject.SetActive(false);

                MapPage.ShowPwdSettingPage(() =>
                {
                    nameEditBox.gameObject.SetActive(true);
                    amountEditBox.gameObject.SetActive(true);
                }, () =>
                {
                    Global.RemovePage(takePage);
                });
            }
        });

        // The page starts at x = 1500 and slides to 0 over 0.4 s.
        cashPage.SetPosition(1500, 0, 0);
        cashPage.TweenMoveX(0f, 0.4F).SetEase(Ease.OutQuad);
        return cashPage;
    }

    #endregion
}
