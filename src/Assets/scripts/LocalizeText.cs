/*
 * Loads one language's text into a fixed set of shared UI strings at a time. Each of the fourteen
 * public static methods assigns the same 59 members, spread over Charge, UITEXT, Share, Error and
 * Ads, and returns nothing, so the chosen text lives in those holders and not in LocalizeText. One
 * of the methods has to run before those members are read. Calling another one later overwrites
 * every value, so the last call wins. The methods read no state and take no arguments, so calling
 * one twice just writes the same strings again.
 */
using UnityEngine;

namespace ConstUtil
{
    /// <summary>
    /// Holds no fields of its own, so nothing here records which language was applied last; a
    /// caller that needs that must keep it itself. The methods share no helpers, and each writes
    /// out its own string literals, so editing text in one method never changes another method's
    /// copy. Adding a member to the holders means adding one assignment to every method. Otherwise,
    /// switching into a language that lacks the assignment leaves the previous language's string in
    /// that member.
    /// </summary>
    public static class LocalizeText
    {
        /// <summary>
        /// Applies the English text. Worked trace: after JP runs, Charge.ButtonText1 holds "購入しない";
        /// calling EN sets it to "Cancel", and the other 58 members change the same way, so the
        /// whole set has switched once the call returns. The assignments run in the order Charge,
        /// UITEXT, Share, Error, Ads, and every other method keeps that order and line layout, so
        /// two languages can be compared line by line.
        /// </summary>
        public static void EN()
        {
            // ButtonText1 and ButtonText2 are the decline and confirm labels offered with a
            // purchase, and the two Restore labels below play the same role for restoring. In this
            // method both decline labels read "Cancel", while JP, CH and others give the purchase
            // one its own wording, so the two members must not be merged into one.
            Charge.ButtonText1 = "Cancel";
            Charge.ButtonText2 = "Purchase";
            Charge.RestoreButtonText1 = "Cancel";
            Charge.RestoreButtonText2 = "Restore";
            // In most methods the six titles stay in Latin script even where the descriptions are
            // translated, which keeps them matching the plan names the descriptions cite, such as
            // "Plan 1 & 2" in PackA. RU, IT and TH translate the titles as well.
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            // The <color=#FF5454FF>…</color> pair is Unity rich-text markup: the eight hex digits
            // are red, green, blue and alpha, so the wrapped warning shows in an opaque red tone
            // while the rest keeps the component's own colour. The tags only take effect where the
            // showing text component has rich text enabled; otherwise they appear as literal
            // characters. When editing, keep each opening tag paired with its closing tag.
            Charge.Plan1 = "All episodes in the lower row of \"Side Story & Epilogue\" will become playable. You will no longer need to watch an advertisement before being able to play the episode.\n\n<color=#FF5454FF>Warning 1: Not buying this Plan will still allow you to play the main extra episodes for free.</color>\nWarning 2: If you are considering to buy other Plans, Packs offer a slight discount.";
            // The \" escapes put real quotation marks around the section name, and \n\n leaves one
            // empty line between the description and the warnings. Only Warning 1 sits inside the
            // colour tags, so Warning 2 shows in the component's normal colour.
            Charge.Plan2 = "All episodes in the upper row of \"Side Story & Epilogue\" will become playable. The glossary and the bonus will still be locked.\n\n<color=#FF5454FF>Warning 1: The price is the same as Plan 1, but the number of episodes are fewer.</color>\nWarning 2: If you are considering to buy other Plans, Packs offer a slight discount.";
            // The literal token _price_ occurs three times in this string, and nothing in these
            // methods replaces it, so the stored text keeps the token as written. Worked example:
            // applying string.Replace("_price_", someText) to this value changes all three
            // occurrences at once, because Replace substitutes every match and not just the first.
            // A single replacement therefore covers the sentence and both coloured warnings.
            Charge.Plan3 = "The glossary and a small bonus will be made available. We will be delighted for your purchase, but we believe that for some, it may not worth _price_.\n<color=#FF5454FF>Warning 1: It's not worth _price_.</color>\n<color=#FF5454FF>Warning 2: It's really not worth _price_.</color>\nWarning 3: If you are considering to buy other Plans, Packs offer a slight discount.";
            Charge.PackA = "Pack for Plan 1 & 2. Please check the information on each Plan for more details.\n\n<color=#FF5454FF>Warning: Not buying this Pack will still allow you to play all the main extra episodes for free.</color>";
            // PackA colours its single note. PackB and PackC, like Plan3, colour the first two of
            // their three warnings and leave the last one plain, so the layout of a translated
            // pack text should keep the tags around the same warnings.
            Charge.PackB = "Pack for Plan 1 & 2 & 3. All contents will be unlocked. Please check the information on each Plan for more details.\n\n<color=#FF5454FF>Warning 1: Plan 3 is included</color>\n<color=#FF5454FF>Warning 2: Please check the content of Plan 3</color>\nWarning 3: If you don't need Plan 3, other Packs and Plans would be cheaper.";
            Charge.PackC = "Pack for Plan 2 & 3. Please check the information on each Plan for more details.\n\n<color=#FF5454FF>Warning 1: This Pack is recommended for those who wish to purchase the remaining Plans after Plan 1.</color>\n<color=#FF5454FF>Warning 2: Please check the content of Plan 3.</color>\nWarning 3: If you don't need Plan 3, only paying for Plan 2 would be cheaper.";
            // RestoreTitle and Restore are the heading and body wording for restoring earlier
            // purchases, and they pair with RestoreButtonText1 and RestoreButtonText2 above. This
            // method only sets wording; it starts no restore and checks no purchase state.
            Charge.RestoreTitle = "Restoration";
            Charge.Restore = "Previously purchased Plans and Packs will be restored.";
            // SuccessCharge, AlreadyBuy and CantBuy are short outcome messages with no markup and
            // no \n, so each reads as a single line wherever it is shown.
            Charge.SuccessCharge = "Additional paid content has been unlocked.";
            Charge.AlreadyBuy = "Already Purchased";
            Charge.CantBuy = "Unable to Purchase";

            // Finish, Load, Save and SaveUptoThisPoint are worded as yes/no questions in this
            // method, while JP, CH and several others word the same members as statements. Code
            // that lays out buttons for these prompts should therefore not depend on the text
            // ending in a question mark.
            UITEXT.Finish = "Return to main menu?";
            UITEXT.Load = "Load game?";
            UITEXT.Save = "Save game?";
            UITEXT.SaveUptoThisPoint = "Save progress?";
            // SkipAds is only the notice wording; assigning it changes no ad behaviour.
            UITEXT.SkipAds = "The advertisement will be skipped";
            // Mail1 is a single line with no break. Mail2 and Mail3 each end with \n, so any text
            // placed right after either one starts on a fresh line. Mail3 itself is two dashed
            // lines, each closed by its own \n.
            UITEXT.Mail1 = "Feedback for 7 Years Later";
            UITEXT.Mail2 = "Feedback・Comments\n";
            UITEXT.Mail3 = "---------OS Version displayed below---------\n---------Delete if unnecessary---------\n";
            // From here on the UITEXT members come in triples: member 1 is the message, and
            // members 2 and 3 are the two replies. For example, Qinteresting1 asks whether the
            // game was enjoyed, and Qinteresting2 and Qinteresting3 give the yes and no answers.
            // QReview, QMail, GameClear, Language, UseCoin and ChackEncyclopedia use the same
            // numbering, so a new triple should keep the message in slot 1.
            UITEXT.Qinteresting1 = "Thank you for playing \"7 Years From Now\"! Did you enjoy the game?";
            UITEXT.Qinteresting2 = "I enjoyed it";
            UITEXT.Qinteresting3 = "I didn't enjoy it";
            // QReview1 promises an extra episode for writing a review. These methods only set the
            // wording and unlock nothing, and the same promise appears in each translation, so
            // changing what a review grants means editing this member in every method.
            UITEXT.QReview1 = "Thank you very much. Please consider leaving a review in the App Store. (After reviewing the game, an additional post-ending episode will be unlocked.)";
            UITEXT.QReview2 = "Write a review";
            UITEXT.QReview3 = "Don't write a review";
            // QMail1 invites feedback, and QMail2 and QMail3 are the send and don't-send replies.
            // The mail text itself is built from the Mail1 to Mail3 members above, not from these.
            UITEXT.QMail1 = "Thank you for playing. We value your feedback. If you have any comments, please let us know.";
            UITEXT.QMail2 = "Send feedback/comment";
            UITEXT.QMail3 = "Don't send";
            // GameClear1 tells the player the step can't be undone. That claim is only text here;
            // nothing in this method marks the game as cleared.
            UITEXT.GameClear1 = "This will set the game as cleared. You will not be able to reverse this action.";
            UITEXT.GameClear2 = "Set game as cleared";
            UITEXT.GameClear3 = "Cancel";
            // Language1 says the save data keeps its own language. In this method Language2 and
            // Language3 name Japanese and Chinese in English, while JP and CH write them in their
            // own scripts, so these labels follow the language being applied and not the language
            // they name.
            UITEXT.Language1 = "Change the language setting.\n\nThe language setting in the save data will not be affected";
            UITEXT.Language2 = "Japanese";
            UITEXT.Language3 = "Chinese";
            // UseCoin1 ends with \n, so anything shown right after it starts on a new line.
            // UseCoin2 and UseCoin3 are both acknowledgements and not a yes/no pair, unlike most
            // of the other triples.
            UITEXT.UseCoin1 = "Coin identified.\nAdditional episode unlocked.\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "I understand";
            // The member names ChackEncyclopedia1 to ChackEncyclopedia3 are used as they stand in
            // every method. Renaming them means changing all fourteen methods and every reader
            // together, or the build fails.
            UITEXT.ChackEncyclopedia1 = "The glossary contains spoilers for the game. Please read at your own discretion.";
            UITEXT.ChackEncyclopedia2 = "Read";
            UITEXT.ChackEncyclopedia3 = "Cancel";

            // SNSBody is the body text offered for sharing, with a double hyphen standing in for a
            // dash. Success, Error and ErrorAuth are the three share outcome messages set right
            // after it.
            Share.SNSBody = "7 years ago, I lost my memories... But there is one promise I can never forget--";
            Share.Success = "Successfully Shared";
            Share.Error = "Failed";
            Share.ErrorAuth = "Authentication Failed";

            // PurchaserError holds the same word as Share.Error in this method, but the two are
            // separate members, so either can be reworded without touching the other.
            Error.NetworkError = "Please connect to the network";
            Error.PurchaserError = "Failed";
            Error.PurchaserConnectError = "Failed to connect to the Store";

            // LoadError has a trailing space inside the quotes, and the space is part of the
            // stored value. SuccessReward is the message for an unlocked episode.
            Ads.LoadError = "Displaying Advertising ";
            Ads.SuccessReward = "Episode has been unlocked";
        }

        /// <summary>
        /// Applies the Japanese text, with the same 59 members in the same order as EN. Several
        /// button labels, such as Qinteresting3, QMail2, GameClear2 and Language1's body, contain a
        /// \n that splits them over lines where EN writes one line. A translation that makes a
        /// label longer may need a break inserted the same way.
        /// </summary>
        public static void JP()
        {
            // Here ButtonText1 and RestoreButtonText1 hold different wording, one for declining a
            // purchase and one for cancelling, which is why they are kept as separate members.
            Charge.ButtonText1 = "購入しない";
            Charge.ButtonText2 = "購入する";
            Charge.RestoreButtonText1 = "キャンセル";
            Charge.RestoreButtonText2 = "復元する";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            // The text between the coloured warning and the plain one is joined by a single \n,
            // while \n\n before the tag leaves an empty line. This is the same spacing EN uses, so
            // the markup lines up across languages.
            Charge.Plan1 = "「SideStory&Epilogue」の下段に配置されているエピソードが全てプレイ可能になります。プレイ可能になるのは下にあるエピソードだけです。無料の場合、エピソードをプレイするには広告の視聴が必要ですが、それも必要なくなります。\n\n<color=#FF5454FF>注意1：このプランを購入しないでも無料でメインのエピソードは全てプレイすることが出来ます。</color>\n注意2：他のプランも購入する場合、パックが少しお得です。\n";
            Charge.Plan2 = "「SideStory&Epilogue」の上段に配置されているエピソードがプレイ可能になります。プレイ可能になるのは上にあるエピソードだけです。用語辞典＋オマケも上段にありますが、それらは解放されません。\n\n<color=#FF5454FF>注意1：Plan1と同額ですが、エピソード数はPlan1に比べ少なくなっています。</color>\n注意2：他のプランも購入する場合、パックが少しお得です。";
            // _price_ appears three times: once in the body and once inside each of the two
            // coloured warnings. A single replace-all over the string fills every occurrence, just
            // as in EN.
            Charge.Plan3 = "用語辞典とちょっとしたオマケが見れるようになります。それ以外の要素は一切ありません。買って頂けるととても嬉しいですが、_price_を出す価値はないと思います。\n\n<color=#FF5454FF>注意1：_price_の価値はありません。</color>\n<color=#FF5454FF>注意2：本当に_price_の価値はありません。</color>\n注意3：他のプランも購入する場合、パックが少しお得です。";
            Charge.PackA = "Plan1と2のパックです。それぞれのプランの内容については、それぞれの項目で確認して下さい。\n\n<color=#FF5454FF>注意：このパックを購入しないでも無料でメインのエピソードは全てプレイすることが出来ます。</color>";
            Charge.PackB = "Plan1,2,3のパックです。全ての要素が解放されます。それぞれのプランの内容については、それぞれの項目で確認して下さい。\n\n<color=#FF5454FF>注意1：Plan3が含まれています。</color>\n<color=#FF5454FF>注意2：Plan3の内容をしっかり確認して下さい。</color>\n注意3：Plan3が必要ない場合、別のパックやプランを買ったほうがお得です。";
            Charge.PackC = "Plan2と3のパックです。それぞれのプランの内容については、それぞれの項目で確認して下さい。\n\n<color=#FF5454FF>注意1：Plan1を買った後に残りのプランを買いたくなった人向けのパックです。</color>\n<color=#FF5454FF>注意2：Plan3の内容をしっかり確認して下さい。</color>\n注意3：Plan3が必要ない場合、Plan2のみを買った方がお得です。";
            Charge.RestoreTitle = "復元";
            Charge.Restore = "以前に購入したプランやパックを復元します。";
            Charge.SuccessCharge = "有料要素が解放されました";
            Charge.AlreadyBuy = "購入済";
            Charge.CantBuy = "購入不可";

            // These four prompts are statements and not questions, unlike the EN wording for the
            // same members.
            UITEXT.Finish = "終了します";
            UITEXT.Load = "ロードします";
            UITEXT.Save = "セーブします";
            UITEXT.SaveUptoThisPoint = "ここまでをセーブします";
            UITEXT.SkipAds = "広告をスキップします";
            UITEXT.Mail1 = "7年後で待ってるのフィードバック";
            UITEXT.Mail2 = "不満点・改善点など\n";
            UITEXT.Mail3 = "---------以下にOSのVerなどを表示しています---------\n---------必要のない場合削除して下さい---------\n";
            // The \n\n inside Qinteresting1 leaves an empty line between the thanks and the
            // question. The game title is set off with Japanese corner brackets instead of escaped
            // quotation marks, so no \" escape is needed.
            UITEXT.Qinteresting1 = "「7年後で待ってる」をプレイして頂きありがとうございます\n\nゲームは面白かったでしょうか？";
            UITEXT.Qinteresting2 = "面白かった";
            UITEXT.Qinteresting3 = "あまり\n面白くなかった";
            UITEXT.QReview1 = "ありがとうございます\n良ければアプリストアにてレビューしてもらえないでしょうか\n（レビューするとクリア後のエピソードの一つが解放されます）";
            UITEXT.QReview2 = "レビューする";
            UITEXT.QReview3 = "レビューしない";
            UITEXT.QMail1 = "ありがとうございます\n\nもし良ければ不満点、改善点などを教えて頂けると嬉しいです";
            UITEXT.QMail2 = "不満点を\nメールする";
            UITEXT.QMail3 = "メールしない";
            // GameClear1 uses three \n breaks to stack its warning into short lines. GameClear2
            // carries its own \n so the confirm label wraps onto two lines.
            UITEXT.GameClear1 = "ゲームをクリア済の状態にします\n\nこの操作は一度行うと\n元には戻せません";
            UITEXT.GameClear2 = "クリア済の\n状態にする";
            UITEXT.GameClear3 = "キャンセル";
            UITEXT.Language1 = "ゲーム内の言語を変更します\n\nセーブデータ内の言語は\n変更されません";
            UITEXT.Language2 = "日本語";
            UITEXT.Language3 = "中文";
            UITEXT.UseCoin1 = "コインを所持していたので\nエピソードの一つを解放しました\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "分かった";
            UITEXT.ChackEncyclopedia1 = "用語辞典にはクリア後エピソードに含まれる内容（ネタバレ）があります、注意して下さい";
            UITEXT.ChackEncyclopedia2 = "見る";
            UITEXT.ChackEncyclopedia3 = "見ない";

            // The ellipsis and long dash here are literal Unicode characters and not escapes. The
            // source file has to stay saved in an encoding such as UTF-8 that keeps them intact.
            Share.SNSBody = "7年前、ぼくは記憶を失った…… でも、たった一つ、あの約束だけが忘れられない――";
            Share.Success = "シェアしました";
            Share.Error = "失敗しました";
            Share.ErrorAuth = "認証に失敗しました";

            Error.NetworkError = "ネットワークに接続して下さい";
            Error.PurchaserError = "失敗しました";
            Error.PurchaserConnectError = "ストアへの接続に失敗しました";

            Ads.LoadError = "広告を読み込んでいます";
            Ads.SuccessReward = "エピソードが解放されました";
        }

        /// <summary>
        /// Applies the Chinese text in simplified characters. The six titles stay as "Plan 1",
        /// "Pack A" and so on, while the descriptions refer to the plans in Chinese, so titles and
        /// bodies read in different scripts on the same screen.
        /// </summary>
        public static void CH()
        {
            Charge.ButtonText1 = "不购买";
            Charge.ButtonText2 = "购买";
            Charge.RestoreButtonText1 = "取消";
            Charge.RestoreButtonText2 = "还原";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            Charge.Plan1 = "可以阅读「短篇与尾声」第二层的全部章节。仅限于第二层的章节。免费时阅读这些章节需看广告，购买后则不再需要。\n\n<color=#FF5454FF>注意1：不购买此套餐也可以阅读全部的主要章节。</color>\n注意2：想要购买其他套餐时，直接购买套餐合集会更便宜。";
            Charge.Plan2 = "可以阅读「短篇与尾声」第一层的全部章节。仅限于第一层的章节。名词辞典和附赠内容也在第一层，可是不会开启。\n\n<color=#FF5454FF>注意1：价格与套餐1相同，内容却比套餐1稍少一些。</color>\n注意2：想要购买其他套餐时，直接购买套餐合集会更便宜。";
            // _price_ appears three times, once in the body and once in each coloured warning, so
            // one replace-all fills it, as in EN and JP.
            Charge.Plan3 = "可以查看名词辞典和一些小附赠。没有任何其他的要素。您愿意买我会很高兴，不过绝对不值_price_这个价钱。\n\n<color=#FF5454FF>注意1：不值_price_这个价钱。</color>\n<color=#FF5454FF>注意2：真的不值_price_这个价钱。</color>\n注意3：想要购买其他套餐时，直接购买套餐合集会更便宜。";
            Charge.PackA = "套餐1和2的合集包。各个套餐的内容请分别去查看。\n\n<color=#FF5454FF>注意：即使不购买，您也可以免费阅读全部的主要章节。</color>";
            Charge.PackB = "套餐123的合集包。将开启全部要素。各个套餐的内容请分别去查看。\n\n<color=#FF5454FF>注意1：其中包括套餐3。</color>\n<color=#FF5454FF>注意2：请好好确认套餐3的内容。</color>\n注意3：不想要套餐3的时候，直接购买套餐合集会更便宜。";
            Charge.PackC = "套餐2和3的合集包。各个套餐的内容请分别去查看。\n\n<color=#FF5454FF>注意1：这是给买了套餐1之后还想要其他套餐的人准备的。</color>\n<color=#FF5454FF>注意2：请好好确认套餐3的内容。</color>\n注意3：不需要套餐3的话，只买套餐2会比较便宜。";
            Charge.RestoreTitle = "还原";
            Charge.Restore = "还原过去购买的套餐或剧情包。";
            Charge.SuccessCharge = "付费部分已开启";
            Charge.AlreadyBuy = "已购买";
            Charge.CantBuy = "无法购买";

            UITEXT.Finish = "正在结束游戏";
            UITEXT.Load = "正在读取";
            UITEXT.Save = "正在存储";
            UITEXT.SaveUptoThisPoint = "存储目前的进度";
            UITEXT.SkipAds = "跳过广告";
            UITEXT.Mail1 = "《我在7年后等着你》反馈";
            UITEXT.Mail2 = "不满之处·改良建议等\n";
            UITEXT.Mail3 = "---------下方显示OS版本等---------\n---------不需要请删除---------\n";
            // Qinteresting1 marks the game title with 《》 brackets and uses \n\n to leave an empty
            // line before the question, matching JP's spacing.
            UITEXT.Qinteresting1 = "感谢您游玩《我在7年后等着你》。\n\n这个游戏好玩吗？";
            UITEXT.Qinteresting2 = "很好玩";
            UITEXT.Qinteresting3 = "不怎么\n好玩";
            UITEXT.QReview1 = "谢谢您。\n可以的话，请去应用商店为本游戏打分。\n（打分可开启一段通关后的故事）";
            UITEXT.QReview2 = "打分";
            UITEXT.QReview3 = "不去打分";
            UITEXT.QMail1 = "谢谢您。\n\n不在意的话，请写下对本游戏不满的地方，和建议改善的地方。";
            UITEXT.QMail2 = "发邮件告知\n不满之处";
            UITEXT.QMail3 = "不发邮件";
            UITEXT.GameClear1 = "使游戏进入通关后的状态\n本操作一旦实施便无法恢复";
            UITEXT.GameClear2 = "进入通关后\n状态";
            UITEXT.GameClear3 = "取消";
            UITEXT.Language1 = "更改游戏内语言\n存档内的语言无法更改";
            UITEXT.Language2 = "日语";
            UITEXT.Language3 = "中文";
            // UseCoin1 ends with \n, like the EN and JP versions, so text appended after it starts
            // on a fresh line.
            UITEXT.UseCoin1 = "您拥有硬币\n章节已开启\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "好的";
            UITEXT.ChackEncyclopedia1 = "名词辞典中包含与通关后章节有关的重要信息（剧透），请注意。";
            UITEXT.ChackEncyclopedia2 = "查看";
            UITEXT.ChackEncyclopedia3 = "不看";

            // SNSBody uses full-width Chinese punctuation and a literal long dash, which C# stores
            // unchanged in the string.
            Share.SNSBody = "7年前，我失去了记忆…… 唯一我没有忘记的，就是那个约定——";
            Share.Success = "已分享";
            Share.Error = "失败";
            Share.ErrorAuth = "认证失败";

            Error.NetworkError = "请连接网络";
            Error.PurchaserError = "失败";
            Error.PurchaserConnectError = "no store connect";

            Ads.LoadError = "正在读取广告";
            Ads.SuccessReward = "章节已开启";
        }

        /// <summary>
        /// Applies the Spanish text. Accented letters and inverted question marks are written
        /// directly in the literals, so the file encoding must keep non-ASCII characters intact.
        /// </summary>
        public static void ES()
        {
            Charge.ButtonText1 = "No comprar";
            Charge.ButtonText2 = "Comprar";
            Charge.RestoreButtonText1 = "Cancelar";
            Charge.RestoreButtonText2 = "Restaurar ejecución";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            Charge.Plan1 = "Todos los episodios en la fila inferior de \"SideStory & Epilogue\" se podrán reproducir. Solo los episodios a continuación están disponibles para jugar. Esto no es publicidad.\n\n<color=#FF5454FF>Nota 1: incluso si no compra este plan, puede reproducir todos los episodios principales de forma gratuita.</color>\nNota 2: Al comprar otros planes, el paquete es un poco rentable.\n";
            Charge.Plan2 = "Los episodios en la fila superior de \"SideStory & Epilogue\" se podrán reproducir. Solo el episodio anterior se podrá reproducir. \"Diccionario de terminología\" + \"Contenido especial\" no se puede reproducir.\n\n<color=#FF5454FF>Nota 1: Es el mismo precio que Plan1. El número de episodios es menor que el Plan 1.</color>\nNota 2: Al comprar otros planes, el paquete es un poco rentable.";
            // _price_ appears three times here: once in the body and once in each coloured note.
            // One replace-all covers them all.
            Charge.Plan3 = "Se verán \"diccionario de términos\" y \"contenidos especiales\". No hay otros elementos Estoy muy feliz si puedes comprarlo. Pero no creo que valga _price_.\n\n<color=#FF5454FF>Nota 1: no hay ningún valor para _price_.</color>\n<color=#FF5454FF>Nota 2: Realmente no hay ningún valor para _price_.</color>\nNota 3: Al comprar otros planes, el paquete es un poco rentable.";
            Charge.PackA = "Es un paquete de Plan 1 y 2. Verifique el contenido de cada plan en cada artículo.\n\n<color=#FF5454FF>Nota: Incluso si no compra este paquete, puede reproducir todos los episodios principales de forma gratuita.</color>";
            Charge.PackB = "Es un paquete de Plan 1, 2, 3. Se liberan todos los elementos. Por favor verifique el contenido de cada plan en cada artículo.\n\n<color=#FF5454FF>Nota 1: El plan 3 está incluido.</color>\n<color=#FF5454FF>Nota 2: compruebe con firmeza el contenido del Plan 3.</color>\nNota 3: si no necesita el Plan 3, es mejor comprar otro paquete o plan.";
            Charge.PackC = "Es un paquete de Plan 2 y 3. Compruebe el contenido de cada plan en cada elemento.\n\n<color=#FF5454FF>Nota 1: Es un paquete para aquellos que querían comprar el plan restante después de comprar el Plan 1.</color>\n<color=#FF5454FF>Nota 2: compruebe con firmeza el contenido del Plan 3.</color>\nNota 3: si no necesita el Plan 3, es mejor comprar el Plan 2 solamente.";
            Charge.RestoreTitle = "Restaurar";
            Charge.Restore = "Los Planes y paquetes que ya han sido comprados, serán restaurados";
            Charge.SuccessCharge = "Los Elementos pagos han sido liberados";
            Charge.AlreadyBuy = "La compra fué efectuada";
            Charge.CantBuy = "No se puedo realizar la compra";

            UITEXT.Finish = "Fin.";
            UITEXT.Load = "Cargando";
            UITEXT.Save = "Salvando";
            UITEXT.SaveUptoThisPoint = "Salvar hasta aquí";
            UITEXT.SkipAds = "Omitir anuncio";
            UITEXT.Mail1 = "7 AÑOS DE ESPERA FEEDBACK";
            UITEXT.Mail2 = "Puntos de imconpatibilidad/ Mejoras, etc\n";
            UITEXT.Mail3 = "---------OS Version displayed below---------\n---------Delete if unnecessary---------\n";
            // Qinteresting1 sets the title off with paired backticks inside the literal; these are
            // ordinary characters and need no escaping in a C# string.
            UITEXT.Qinteresting1 = "Gracias por jugar``7 AÑOS DE ESPERA``\n\n¿Te gustó el juego?";
            UITEXT.Qinteresting2 = "Si me gustó";
            UITEXT.Qinteresting3 = "No\nme gustó";
            UITEXT.QReview1 = "Muchas gracias\n¿Te gustaria hacer algun comentario sobre el juego en la tienda de aplicaciones?\n(Si dejas un comentario un contenido pago sera liberado gratis)";
            UITEXT.QReview2 = "Comentar";
            UITEXT.QReview3 = "No comentar";
            UITEXT.QMail1 = "Muchas Gracias\n\nMe alegraria poder saber tu opinión del juego , que es lo que mas te gustó y no que no te gustó tambien";
            UITEXT.QMail2 = "Enviar Mensaje\nsobre lo que no te gusto del juego";
            UITEXT.QMail3 = "No enviar mensaje";
            // GameClear1 stacks its text with \n\n and \n breaks, and GameClear2 breaks after its
            // first word, so the confirm label spans two lines.
            UITEXT.GameClear1 = "Despues de finalizar el juego\n\nal hacer esto\nno podras volver";
            UITEXT.GameClear2 = "Finalizar\nel juego.";
            UITEXT.GameClear3 = "Cancelar";
            UITEXT.Language1 = "Cambiar el idioma del juego\n\nEl juego ya salvo\nno podra ser cambiado de idioma";
            UITEXT.Language2 = "Japones";
            UITEXT.Language3 = "Chino";
            UITEXT.UseCoin1 = "Como tenias monedas\nhemos liberado un nuevo episodio\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "Entendí";
            UITEXT.ChackEncyclopedia1 = "Información relacionada con la historia del juego esta incluida en el diccionario de terminos del juego\ntenga cuidado";
            UITEXT.ChackEncyclopedia2 = "Ver";
            UITEXT.ChackEncyclopedia3 = "No ver";

            Share.SNSBody = "7 Años atrás, Perdí mis recuerdos.. Pero, la unica cosa que aún puedo recordar es una promesa..";
            Share.Success = "Compartido";
            Share.Error = "Error";
            Share.ErrorAuth = "Autenticación fallida";

            Error.NetworkError = "Por favor, conéctese a la red";
            Error.PurchaserError = "Error";
            Error.PurchaserConnectError = "La conexión a la tienda falló";

            Ads.LoadError = "Cargando anuncios";
            Ads.SuccessReward = "El episodio fué liberado";
        }

        /// <summary>
        /// Applies the French text. Apostrophes sit inside double-quoted literals and need no
        /// escape, while accented letters are written directly.
        /// </summary>
        public static void FR()
        {
            Charge.ButtonText1 = "Ne pas acheter";
            Charge.ButtonText2 = "Acheter";
            Charge.RestoreButtonText1 = "Retour";
            Charge.RestoreButtonText2 = "Restaurer";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            Charge.Plan1 = "Les épisodes placés dans la rangée du bas de \"SideStory & Epilogue\" seront jouables. Seuls les épisodes ci-dessous sont disponibles pour jouer. Gratuitement, vous devez regarder des publicités pour jouer des épisodes, mais ce n'est plus nécessaire.\n\n<color=#FF5454FF>Note 1: Même si vous n'achetez pas ce plan, vous pouvez jouer gratuitement tous les épisodes principaux.</color>\nNote 2: Lors de l'achat d'autres plans, le pack est un peu rentable.\n";
            Charge.Plan2 = "Les épisodes placés dans la rangée supérieure de \"SideStory & Epilogue\" seront jouables. Seul l'épisode ci-dessus sera jouable. Le terme dictionnaire + bonus est également sur la ligne supérieure, mais ils ne sont pas libérés.\n\n<color=#FF5454FF>Note 1: C'est le même que le Plan 1, mais le nombre d'épisodes est inférieur au Plan 1.</color>\nNote 2: Lors de l'achat d'autres plans, le pack est un peu rentable.";
            // Colour tags wrap the first two notes and leave Note 3 plain, the same pattern as the
            // other Plan3 texts, so the markup stays consistent across languages.
            Charge.Plan3 = "Un dictionnaire de mots et un petit bonus seront visibles. Il n'y a pas d'autres éléments. Je suis très heureux de l'acheter, mais je pense que cela ne vaut pas la peine d'émettre le prix.\n\n<color=#FF5454FF>Note 1: Il n'y a pas de valeur pour _price_.</color>\n<color=#FF5454FF>Note 2: Il n'y a vraiment pas de valeur pour _price_.</color>\nNote 3: Lors de l'achat d'autres plans, le pack est un peu rentable.";
            Charge.PackA = "C'est un pack de Plan 1 et 2. Veuillez vérifier le contenu de chaque plan dans chaque article.\n\n<color=#FF5454FF>Remarque: Même si vous n'achetez pas ce pack, vous pouvez jouer gratuitement tous les épisodes principaux.</color>";
            Charge.PackB = "C'est un pack de Plan 1, 2, 3. Tous les éléments sont libérés. Veuillez vérifier le contenu de chaque plan dans chaque article.\n\n<color=#FF5454FF>Note 1: Le plan 3 est inclus.</color>\n<color=#FF5454FF>Note 2: Veuillez vérifier le contenu du Plan 3 fermement.</color>\nNote 3: Si vous n'avez pas besoin du Plan 3, il est préférable d'acheter un autre pack ou plan.";
            Charge.PackC = "C'est un pack de Plan 2 et 3. Veuillez vérifier le contenu de chaque plan dans chaque article.\n\n<color=#FF5454FF>Note 1: C'est un pack pour ceux qui voulaient acheter le plan restant après l'achat du Plan 1.</color>\n<color=#FF5454FF>Note 2: Veuillez vérifier le contenu du Plan 3 fermement.</color>\nNote 3: Si vous n'avez pas besoin du Plan 3, il est préférable d'acheter le Plan 2 seulement";
            Charge.RestoreTitle = "Restauration";
            Charge.Restore = "Restauration des plans et des packs déjà achetés";
            Charge.SuccessCharge = "Les parties payantes ont été débloqués";
            Charge.AlreadyBuy = "Déjà acheté";
            Charge.CantBuy = "Impossible d'acheter";

            UITEXT.Finish = "Arrêter";
            UITEXT.Load = "Chargement";
            UITEXT.Save = "Enregistrement";
            UITEXT.SaveUptoThisPoint = "Économiser jusqu'à ce point";
            UITEXT.SkipAds = "Passer les annonces";
            UITEXT.Mail1 = "Le feed back de «\u00A0Je t'attends dans 7 ans\u00A0»";
            UITEXT.Mail2 = "Les points négatifs, les points à améliorer\n";
            UITEXT.Mail3 = "---------Nous mettons la version OS en bas---------\n---------Veuillez l'effacer si vous n'en avez pas besoin---------\n";
            // The same non-breaking space sits before the final question mark, keeping it on the
            // same line as the preceding word.
            UITEXT.Qinteresting1 = "Merci d'avoir joué à «\u00A0Je t'attends dans 7 ans\u00A0» Avez vous aimé ce jeu\u00A0?";
            UITEXT.Qinteresting2 = "C'était intéressant";
            UITEXT.Qinteresting3 = "Ce n'était pas intéressant";
            UITEXT.QReview1 = "Merci. Est ce que vous voulez donner un avis sur le play store\u00A0? (un épisode sera débloqué après avoir fini le jeu )";
            UITEXT.QReview2 = "Je critique";
            UITEXT.QReview3 = "Je ne critique pas";
            UITEXT.QMail1 = "Merci. Voulez vous nous transmettre par mail les points négatifs et à améliorer\u00A0?";
            UITEXT.QMail2 = "J'écris un email à propos de incomplet";
            UITEXT.QMail3 = "Je n'ai pas écrit un email";
            UITEXT.GameClear1 = "Voulez vous laisser le jeu dans son état terminé\u00A0ou voulez vous remettre le jeu à zéro. Vous ne pourrez plus changer d'avis après";
            UITEXT.GameClear2 = "remettre en mode clear";
            UITEXT.GameClear3 = "annuler ";
            UITEXT.Language1 = "Nous allons changer la langue du jeu. Le langage du jeu enregistré ne changera pas.";
            UITEXT.Language2 = "Japonais";
            UITEXT.Language3 = "Chinois";
            UITEXT.UseCoin1 = "Vous aviez des pièces donc nous vous avons débloqué un épisode. \n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "J'ai compris";
            UITEXT.ChackEncyclopedia1 = "Le dictionnaire de vocabulaire contient des spoils. Voulez vous le voir\u00A0?";
            UITEXT.ChackEncyclopedia2 = "Je regarde";
            UITEXT.ChackEncyclopedia3 = "Je ne regarde pas";

            // SNSBody uses a literal ellipsis character and a double hyphen at the end, both
            // stored exactly as written.
            Share.SNSBody = "J'ai perdu la mémoire il y a 7 ans… Mais je ne pourrais jamais oublié cette promesse--";
            Share.Success = "Partage réussi";
            Share.Error = "Echec";
            Share.ErrorAuth = "La reconnaissance a échouée";

            Error.NetworkError = "Veuillez vous connecter";
            Error.PurchaserError = "Echec";
            Error.PurchaserConnectError = "Impossible de se connecter au magasin";

            Ads.LoadError = "chargement de la publicité";
            Ads.SuccessReward = "Un épisode a été débloqué";
        }

        /// <summary>
        /// Applies the Russian text in Cyrillic script. Unlike most methods, it translates the six
        /// plan and pack titles too, so titles and descriptions share one language.
        /// </summary>
        public static void RU()
        {
            Charge.ButtonText1 = "Не покупать";
            Charge.ButtonText2 = "купить";
            Charge.RestoreButtonText1 = "отмена";
            Charge.RestoreButtonText2 = "восстанавливать";
            Charge.Plan1Title = "план 1";
            Charge.Plan2Title = "план 2";
            Charge.Plan3Title = "план 3";
            Charge.PackATitle = "пакетеA";
            Charge.PackBTitle = "пакетеB";
            Charge.PackCTitle = "пакетеC";
            Charge.Plan1 = "「SideStory & Epilogue」Все эпизоды, размещенные в нижнем ряду игры, будут воспроизводиться.Доступны только эпизоды ниже. Бесплатно, вы должны смотреть рекламу, чтобы играть эпизоды, но это больше не нужно.\n\n<color=#FF5454FF>Примечание 1: Даже если вы не приобретете этот план, вы можете бесплатно играть во все основные эпизоды.</color>\nПримечание 2: При покупке других планов пакет является немного выгодным.\n";
            Charge.Plan2 = "「SideStory & Epilogue」Вы можете играть эпизоды, помещенные в верхний ряд.Только эпизод выше будет воспроизводиться.Термин словарь +бонус также находится в верхней строке, но они не освобождаются.\n\n<color=#FF5454FF>Примечание 1: Это то же самое, что и в плане 1, но количество эпизодов меньше плана 1.</color>\nПримечание 2: При покупке других планов пакет является немного выгодным.";
            // _price_ appears three times, once in the body and once in each coloured note, so one
            // replace-all over the string fills them all.
            Charge.Plan3 = "Будет показан словарь слов и небольшой бонус.Других элементов нет.Я очень рад его купить, но я думаю, что не стоит выпускать _price_.\n\n<color=#FF5454FF>Примечание 1: Значение _price_ отсутствует.</color>\n<color=#FF5454FF>Примечание 2: Значение _price_ действительно не имеет значения.</color>\nПримечание 3: При покупке других планов пакет является немного выгодным.";
            Charge.PackA = "Это пакет планов 1 и 2.Пожалуйста, проверьте содержание каждого плана в каждом элементе.\n\n<color=#FF5454FF>Примечание. Даже если вы не купите этот пакет, вы можете бесплатно сыграть все основные эпизоды.</color>";
            Charge.PackB = "Это пакет Плана 1, 2, 3.Все элементы освобождены. Пожалуйста, проверьте содержание каждого плана в каждом элементе.\n\n<color=#FF5454FF>Примечание 1: включен план 3.</color>\n<color=#FF5454FF>Примечание 2: Пожалуйста, внимательно проверьте содержимое Плана 3.</color>\nПримечание 3: Если вам не нужен план 3, лучше купить другой пакет или план.";
            Charge.PackC = "Это пакет планов 2 и 3.Пожалуйста, проверьте содержание каждого плана в каждом элементе.\n\n<color=#FF5454FF>Примечание 1: Это пакет для тех, кто хотел купить оставшийся план после покупки Плана 1.</color>\n<color=#FF5454FF>Примечание 2: Пожалуйста, внимательно проверьте содержимое Плана 3.</color>\nПримечание 3: Если вам не нужен план 3, лучше купить только план 2.";
            Charge.RestoreTitle = "восстановление";
            Charge.Restore = "Мы восстановим планы и пакеты, которые мы приобрели ранее.";
            Charge.SuccessCharge = "Выпущены платные элементы";
            Charge.AlreadyBuy = "купленный";
            Charge.CantBuy = "Не удается приобрести";

            UITEXT.Finish = "конец";
            UITEXT.Load = "нагрузка";
            UITEXT.Save = "Я сохраню его";
            UITEXT.SaveUptoThisPoint = "Сохранить до этого момента";
            UITEXT.SkipAds = "Пропустить рекламу";
            UITEXT.Mail1 = "Обратная связь в 7 лет";
            UITEXT.Mail2 = "Точки несовместимости / улучшения и т. Д.\n";
            UITEXT.Mail3 = "--------- Ниже отображается ОС, такая как Ver ---------\n--------- Пожалуйста, удалите ненужные ---------\n";
            UITEXT.Qinteresting1 = "Спасибо, что сыграли «Ожидание в 7 лет».\n\nБыла ли игра интересной?";
            UITEXT.Qinteresting2 = "Это было весело";
            UITEXT.Qinteresting3 = "Это было не очень весело";
            UITEXT.QReview1 = "Спасибо.\nВы будете в порядке, если вы не возражаете просматривать в магазине приложений\n(просмотр будет выпущен один из эпизодов после очистки)";
            UITEXT.QReview2 = "Обзор";
            UITEXT.QReview3 = "Не просматривать";
            UITEXT.QMail1 = "Спасибо.\n\nЯ рад, если вы можете рассказать мне о плохих сторонах, то что нужно улучшить и т. Д";
            UITEXT.QMail2 = "Электронная почта неполная";
            UITEXT.QMail3 = "Не отправлять электронную почту";
            // GameClear1 uses a \n to split the warning into two lines, and GameClear2 does the
            // same for its confirm label.
            UITEXT.GameClear1 = "Когда вы делаете это однажды\nвы не можете вернуть его оригиналу";
            UITEXT.GameClear2 = "Сделать очищенным\nсостояние";
            UITEXT.GameClear3 = "отменен";
            UITEXT.Language1 = "Измените язык в игре\n\nУсловия сохранения данных\nне будет изменен";
            UITEXT.Language2 = "японский";
            UITEXT.Language3 = "китайский";
            UITEXT.UseCoin1 = "Потому что я обладал монетами\nя выпустил один из эпизодов\n";
            UITEXT.UseCoin2 = "хорошо";
            UITEXT.UseCoin3 = "Я понимаю";
            UITEXT.ChackEncyclopedia1 = "Информация, связанная с историей (спойлер), включена в словарь терминов\nПожалуйста, будьте осторожны";
            UITEXT.ChackEncyclopedia2 = "Чтобы увидеть";
            UITEXT.ChackEncyclopedia3 = "Не смотрите";

            // SNSBody is plain Cyrillic with no escapes or markup, so it can be passed on as
            // written.
            Share.SNSBody = "семь лет назад я потерял память но, я запомнил одну вещь. Это было обещание которое я никогда не забуду";
            Share.Success = "Мы разделяем";
            Share.Error = "Я провалился";
            Share.ErrorAuth = "Ошибка аутентификации";

            Error.NetworkError = "Пожалуйста, подключитесь к сети";
            Error.PurchaserError = "Я провалился";
            Error.PurchaserConnectError = "Не удалось подключиться к  магазину";

            Ads.LoadError = "Загрузка объявлений";
            Ads.SuccessReward = "Эпизод был выпущен";
        }

        /// <summary>
        /// Writes all 59 members from its own literals. Nothing is copied from another method at
        /// run time, so editing a string in JP or any other method has no effect on what this
        /// method sets. Each member here must be kept up to date on its own.
        /// </summary>
        public static void DE()
        {
            Charge.ButtonText1 = "購入しない";
            Charge.ButtonText2 = "購入する";
            Charge.RestoreButtonText1 = "キャンセル";
            Charge.RestoreButtonText2 = "復元する";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            // Plan1 to PackC here carry no <color> markup and no warning lines. Code that shows
            // them must not assume a coloured block or a _price_ token is present; with no token,
            // a replace-all over these strings simply returns them unchanged.
            Charge.Plan1 = "「SideStory&Epilogue」の下段\n";
            Charge.Plan2 = "「SideStory&Epilogue」の上段";
            Charge.Plan3 = "用語辞典とちょっとしたオマケが";
            Charge.PackA = "Plan1と2のパックです";
            Charge.PackB = "Plan1,2,3のパックです";
            Charge.PackC = "Plan2と3のパックです";
            Charge.RestoreTitle = "復元";
            Charge.Restore = "以前に購入したプランやパックを復元します。";
            Charge.SuccessCharge = "有料要素が解放されました";
            Charge.AlreadyBuy = "購入済";
            Charge.CantBuy = "購入不可";

            // The UITEXT block keeps the same triple layout as every other method: slot 1 holds
            // the message and slots 2 and 3 the two replies. Reordering slots in one method alone
            // would swap the replies in that language.
            UITEXT.Finish = "終了します";
            UITEXT.Load = "ロードします";
            UITEXT.Save = "セーブします";
            UITEXT.SaveUptoThisPoint = "ここまでをセーブします";
            UITEXT.SkipAds = "広告をスキップします";
            UITEXT.Mail1 = "7年後で待ってるのフィードバック";
            UITEXT.Mail2 = "不満点・改善点など\n";
            UITEXT.Mail3 = "---------以下にOSのVerなどを表示しています---------\n---------必要のない場合削除して下さい---------\n";
            UITEXT.Qinteresting1 = "「7年後で待ってる」をプレイして頂きありがとうございます\n\nゲームは面白かったでしょうか？";
            UITEXT.Qinteresting2 = "面白かった";
            UITEXT.Qinteresting3 = "あまり\n面白くなかった";
            UITEXT.QReview1 = "ありがとうございます\n良ければアプリストアにてレビューしてもらえないでしょうか\n（レビューするとクリア後のエピソードの一つが解放されます）";
            UITEXT.QReview2 = "レビューする";
            UITEXT.QReview3 = "レビューしない";
            UITEXT.QMail1 = "ありがとうございます\n\nもし良ければ不満点、改善点などを教えて頂けると嬉しいです";
            UITEXT.QMail2 = "不満点を\nメールする";
            UITEXT.QMail3 = "メールしない";
            UITEXT.GameClear1 = "ゲームをクリア済の状態にします\n\nこの操作は一度行うと\n元には戻せません";
            UITEXT.GameClear2 = "クリア済の\n状態にする";
            UITEXT.GameClear3 = "キャンセル";
            UITEXT.Language1 = "ゲーム内の言語を変更します\n\nセーブデータ内の言語は\n変更されません";
            UITEXT.Language2 = "日本語";
            UITEXT.Language3 = "中文";
            UITEXT.UseCoin1 = "コインを所持していたので\nエピソードの一つを解放しました\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "分かった";
            UITEXT.ChackEncyclopedia1 = "用語辞典にはクリア後エピソードに含まれる内容（ネタバレ）があります、注意して下さい";
            UITEXT.ChackEncyclopedia2 = "見る";
            UITEXT.ChackEncyclopedia3 = "見ない";

            // The four Share members are set after all of UITEXT, in the same order as in every
            // other method, so no member here depends on an earlier one.
            Share.SNSBody = "7年前、ぼくは記憶を失った…… でも、たった一つ、あの約束だけが忘れられない――";
            Share.Success = "シェアしました";
            Share.Error = "失敗しました";
            Share.ErrorAuth = "認証に失敗しました";

            Error.NetworkError = "ネットワークに接続して下さい";
            Error.PurchaserError = "失敗しました";
            Error.PurchaserConnectError = "ストアへの接続に失敗しました";

            Ads.LoadError = "広告を読み込んでいます";
            Ads.SuccessReward = "エピソードが解放されました";
        }

        /// <summary>
        /// Applies the Portuguese text, with accented letters and the ellipsis character written
        /// directly in the literals.
        /// </summary>
        public static void PT()
        {
            Charge.ButtonText1 = "Não compre";
            Charge.ButtonText2 = "compre";
            Charge.RestoreButtonText1 = "Cancelar";
            Charge.RestoreButtonText2 = "Restaurar execução";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            Charge.Plan1 = "Todos os episódios na linha inferior de \"SideStory & Epilogue\" serão reproduzidos. Apenas episódios abaixo estão disponíveis para jogar. Isso não é propaganda.\n\n<color=#FF5454FF>Nota 1: Mesmo que você não compre este plano, você pode jogar todos os episódios principais de graça.</color>\nNota 2: Ao comprar outros planos, o pacote é um pouco lucrativo.\n";
            Charge.Plan2 = "Os episódios na linha superior de \"SideStory & Epilogue\" serão reproduzidos. Apenas o episódio acima será jogável. \"Dicionário de terminologia\" + \"Conteúdo especial\" não pode ser reproduzido.\n\n<color=#FF5454FF>Nota 1: É o mesmo preço que o Plano1. O número de episódios é menor que o Plano 1.</color>\nNota 2: Ao comprar outros planos, o pacote é um pouco lucrativo.";
            // In this string _price_ appears twice, both inside the coloured notes, so a
            // replace-all over the text touches two places here.
            Charge.Plan3 = "\"Termo dicionário\" e \"conteúdo especial\" será visto. Não há outros elementos. Estou muito feliz se você puder comprá-lo. Mas eu não acho que o preço vale a pena.\n\n<color=#FF5454FF>Nota 1: Não há valor para _price_.</color>\n<color=#FF5454FF>Nota 2: Não existe realmente nenhum valor para _price_.</color>\nNota 3: Ao comprar outros planos, o pacote é um pouco lucrativo.";
            Charge.PackA = "É um pacote do Plano 1 e 2. Por favor, verifique o conteúdo de cada plano em cada item.\n\n<color=#FF5454FF>Nota: Mesmo que você não compre este pacote, você pode jogar todos os episódios principais de graça.</color>";
            Charge.PackB = "É um pacote do Plano 1, 2, 3. Todos os elementos são liberados. Por favor, verifique o conteúdo de cada plano em cada item.\n\n<color=#FF5454FF>Nota 1: O plano 3 está incluído.</color>\n<color=#FF5454FF>Nota 2: Por favor, verifique o conteúdo do Plano 3 com firmeza.</color>\nNota 3: Se você não precisa do Plano 3, é melhor comprar outro pacote ou plano.";
            Charge.PackC = "É um pacote do Plano 2 e 3. Por favor, verifique o conteúdo de cada plano em cada item.\n\n<color=#FF5454FF>Nota 1: É um pacote para quem quer comprar o plano restante após a compra do Plano 1.</color>\n<color=#FF5454FF>Nota 2: Por favor, verifique o conteúdo do Plano 3 com firmeza.</color>\nNota 3: Se você não precisa do Plano 3, é melhor comprar apenas o Plano 2.";
            Charge.RestoreTitle = "Restaurar";
            Charge.Restore = "Planos e pacotes que já foram comprados serão restaurados";
            Charge.SuccessCharge = "Os elementos pagos foram liberados";
            Charge.AlreadyBuy = "A compra foi feita";
            Charge.CantBuy = "Eu não posso fazer a compra";

            UITEXT.Finish = "Final";
            UITEXT.Load = "Carregando";
            UITEXT.Save = "Salvando";
            UITEXT.SaveUptoThisPoint = "Salvar hasta aquí";
            UITEXT.SkipAds = "Saltar anúncio";
            UITEXT.Mail1 = "7 ANOS DE FEEDBACK DE ESPERA";
            UITEXT.Mail2 = "Pontos de incompatibilidade / melhorias, etc\n";
            UITEXT.Mail3 = "---------OS Version displayed below---------\n---------Delete if unnecessary---------\n";
            UITEXT.Qinteresting1 = "Obrigado por jogar ``7 ANOS DE ESPERA``\n\nVocê gostou do jogo?";
            UITEXT.Qinteresting2 = "Se eu gostei";
            UITEXT.Qinteresting3 = "Eu não\ngostei";
            UITEXT.QReview1 = "Muito obrigado\nGostaria de comentar sobre o jogo na loja de aplicativos?\n(Se você deixar um comentário, o conteúdo pago será liberado gratuitamente)";
            UITEXT.QReview2 = "Comentário";
            UITEXT.QReview3 = "Não comentar";
            UITEXT.QMail1 = "Obrigado\n\nSeria feliz em saber a sua opinião sobre o jogo, que é o que você mais gostou e não que você não gostou também";
            UITEXT.QMail2 = "Enviar mensagem\nsobre o que você não gosta no jogo";
            UITEXT.QMail3 = "Não enviar mensagem";
            UITEXT.GameClear1 = "Depois de terminar o jogo\n\nal faça isso\nVocê não pode voltar atrás";
            // GameClear2 splits its label over two lines with \n.
            UITEXT.GameClear2 = "Termine\nthe jogo.";
            UITEXT.GameClear3 = "Cancelar";
            UITEXT.Language1 = "Altere o idioma do jogo\n\nen O jogo e salve-o\nnão pode ser alterado idioma";
            UITEXT.Language2 = "Japonês";
            UITEXT.Language3 = "Chinês";
            UITEXT.UseCoin1 = "Como você tinha moedas,\nwemos liberou um novo episódio\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "Eu entendi";
            UITEXT.ChackEncyclopedia1 = "Informações relacionadas à história do jogo estão incluídas no dicionário dos termos do jogo\ntenha cuidado";
            UITEXT.ChackEncyclopedia2 = "Ver";
            UITEXT.ChackEncyclopedia3 = "Não ver";

            // SNSBody uses the literal ellipsis character twice and contains no escapes or markup.
            Share.SNSBody = "7 anos atrás, eu perdi minhas memórias … Mas a única coisa que eu ainda consigo lembrar é uma promessa …";
            Share.Success = "Compartilhado";
            Share.Error = "Erro";
            Share.ErrorAuth = "Autenticação com falha";

            Error.NetworkError = "Por favor, conecte-se à rede";
            Error.PurchaserError = "Erro";
            Error.PurchaserConnectError = "A conexão com o loja falhou";

            Ads.LoadError = "Carregando anúncios";
            Ads.SuccessReward = "O episódio foi lançado";
        }

        /// <summary>
        /// Applies the Korean text in Hangul. The six titles stay in Latin script, as in EN and JP.
        /// </summary>
        public static void KO()
        {
            Charge.ButtonText1 = "구입안한다";
            Charge.ButtonText2 = "구매한다";
            Charge.RestoreButtonText1 = "취소";
            Charge.RestoreButtonText2 = "복원한다";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            Charge.Plan1 = "\"SideStory & Epilogue'의 하단에 배치 된 에피소드가 모두 재생 가능합니다. 플레이 가능하게되는 것은 아래의 에피소드뿐입니다. 무료의 경우 에피소드를 플레이하려면 광고의 시청이 필요하지만 그것도 필요하지 않습니다.\n\n<color=#FF5454FF>주의 1 :이 서비스를 구매하지 않아도 무료로 메인 에피소드는 모두 플레이 할 수 있습니다.</color>\n주의 2 : 다른 계획도 구매하는 경우, 포장이 조금 저렴합니다.\n";
            Charge.Plan2 = "\"SideStory & Epilogue '의 상단에 배치 된 에피소드를 플레이 할 수 있습니다. 플레이 가능하게되는 것은 위의 에피소드뿐입니다. 용어 사전 + 덤도 상단에 있지만, 그들은 해방되지 않습니다.\n\n<color=#FF5454FF>주의 1 : Plan1과 같은 금액이지만, 에피소드 수는 Plan1에 비해 부족합니다.</color>\n주의 2 : 다른 계획도 구매하는 경우, 포장이 조금 저렴합니다.";
            // _price_ appears three times, once in the body and once inside each coloured note.
            // One replace-all fills them all, as in the other full Plan3 texts.
            Charge.Plan3 = "용어 사전과 약간의 덤이 볼 수있게됩니다. 그런 요소는 일절 없습니다. 구입 주시면 매우 기쁩니다 만, _price_을내는 가치는 없다고 생각합니다.\n\n<color=#FF5454FF>주의 1 : _price_의 가치는 없습니다.</color>\n<color=#FF5454FF>주의 2 : 정말 _price_의 가치는 없습니다.</color>\n주의 3 : 다른 계획도 구매하는 경우, 포장이 조금 저렴합니다.";
            Charge.PackA = "Plan1과 2 팩입니다. 각 플랜의 내용은 각 항목에서 확인하십시오.\n\n<color=#FF5454FF>주의 :이 팩을 구입하지 않아도 무료로 메인 에피소드는 모두 플레이 할 수 있습니다.</color>";
            Charge.PackB = "Plan1,2,3 팩입니다. 모든 요소가 해방됩니다. 각 플랜의 내용은 각 항목에서 확인하십시오.\n\n<color=#FF5454FF>주의 1 : Plan3가 포함되어 있습니다.</color>\n<color=#FF5454FF>주의 2 : Plan3의 내용을 확인해주세요.</color>\n주의 3 : Plan3가 필요없는 경우, 다른 팩이나 서비스를 구입하는 것이 좋습니다.";
            Charge.PackC = "Plan2과 3 팩입니다. 각 플랜의 내용은 각 항목에서 확인하십시오.\n\n<color=#FF5454FF>주의 1 : Plan1을 구입 한 후 나머지 계획을 사고 싶어 사람을위한 팩입니다.</color>\n<color=#FF5454FF>주의 2 : Plan3의 내용을 확인해주세요.</color>\n주의 3 : Plan3가 필요하지 않은 경우 Plan2 만 사는 것이 유리합니다.";
            Charge.RestoreTitle = "복원";
            Charge.Restore = "이전에 구입 한 프랑이나 팩을 복원합니다.";
            Charge.SuccessCharge = "유료 요소가 해방되었습니다";
            Charge.AlreadyBuy = "구매 쓰자";
            Charge.CantBuy = "구입 불가";

            UITEXT.Finish = "종료합니다";
            UITEXT.Load = "로드합니다";
            UITEXT.Save = "세이브합니다";
            UITEXT.SaveUptoThisPoint = "여기까지를 세이브합니다";
            UITEXT.SkipAds = "광고를 스킵 합니다";
            UITEXT.Mail1 = "7 년후에서 기다리고 있을게에 피드 백";
            UITEXT.Mail2 = "불만 점 · 개선점 등\n";
            UITEXT.Mail3 = "---------아래 OS의 Ver 등을 표시하고 있습니다---------\n---------필요없는 경우 삭제하십시오---------\n";
            UITEXT.Qinteresting1 = "7년후에서 기다리고있을게」를 플레이 해 주셔서 감사합니다\n\n게임은 재미 있었다까요?";
            UITEXT.Qinteresting2 = "재미 있었다";
            UITEXT.Qinteresting3 = "별로\n재미가 없었다";
            UITEXT.QReview1 = "감사합니다\n 좋다면 어플리 스토어에서 리뷰해 줄 수 없을까요\n(리뷰 하면 클리어 후의 에피소드의 하나가 해방됩니다)";
            UITEXT.QReview2 = "리뷰한다";
            UITEXT.QReview3 = "리뷰안한다";
            UITEXT.QMail1 = "감사합니다\n\n만약 좋으면 불만 사항, 개선 사항 등을 가르쳐 주시면 기쁩니다";
            UITEXT.QMail2 = "불만 점을\n메일한다";
            UITEXT.QMail3 = "이메일을 안한다";
            // GameClear1 breaks the warning over lines with \n\n and \n, and GameClear2 carries
            // its own \n, as JP does.
            UITEXT.GameClear1 = "게임을 클리어를 완성된 상태로합니다\n\n이 작업은 한 번 실시하면\n원본으로 되돌릴 수 없습니다";
            UITEXT.GameClear2 = "삭제 된\n상태로한다";
            UITEXT.GameClear3 = "취소";
            UITEXT.Language1 = "게임 내 언어를 변경합니다\n\n저장 데이터의 언어는\n변경되지 않습니다";
            UITEXT.Language2 = "일본어";
            UITEXT.Language3 = "중문";
            UITEXT.UseCoin1 = "코인을 소지하고 있었으므로\n에피소드의 하나를 해방했습니다\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "알았다";
            UITEXT.ChackEncyclopedia1 = "용어 사전에는 스토리에 크게 관련되는 정보(스포일러)가 포함되어 있습니다\n주의해 주세요";
            UITEXT.ChackEncyclopedia2 = "본다";
            UITEXT.ChackEncyclopedia3 = "안본다";

            // SNSBody uses a run of plain full stops and a double hyphen; these are ordinary
            // characters with no escape needed.
            Share.SNSBody = "7 년 전, 나는 기억을 잃었다 ...... 하지만 단 하나, 그 약속 만은 잊을 수없다 --";
            Share.Success = "공유했습니다";
            Share.Error = "실패했습니다";
            Share.ErrorAuth = "인증에 실패했습니다";

            Error.NetworkError = "네트워크에 연결하십시오";
            Error.PurchaserError = "실패했습니다";
            Error.PurchaserConnectError = "스토어에의 접속에 실패했습니다";

            Ads.LoadError = "광고를 실었습니다";
            Ads.SuccessReward = "에피소드가 해방되었습니다";
        }

        /// <summary>
        /// Applies the Italian text. Like RU and TH, it translates the titles, here as "Piano" and
        /// "Pacchetto", so they read in the same language as the descriptions.
        /// </summary>
        public static void IT()
        {
            Charge.ButtonText1 = "Non acquistare";
            Charge.ButtonText2 = "Per acquistare";
            Charge.RestoreButtonText1 = "annullato";
            Charge.RestoreButtonText2 = "per ripristinare";
            Charge.Plan1Title = "Piano 1";
            Charge.Plan2Title = "Piano 2";
            Charge.Plan3Title = "Piano 3";
            Charge.PackATitle = "Pacchetto A";
            Charge.PackBTitle = "Pacchetto B";
            Charge.PackCTitle = "Pacchetto C";
            Charge.Plan1 = "Sarà riproducibile tutto episodio inferiore di 「SideStory&Epilogue」. Solo si può giocare l'episodio inferiore. Per giocare gratuitamente, bisogna guardare il film pubblicitario ma non sarà piu bisogno guardarlo.\n\n<color=#FF5454FF>Nota1: Si può giocare tutto episodio principale senza acquisto di questo opzione</color>\nNota2: E' conveniente acquistare pacchetti se pensate di acquistare altri opzioni.\n";
            Charge.Plan2 = "Sarà riproducibile tutto episodio superiore di 「SideStory&Epilogue」. Solo si può giocare l'episodio superiore.  Ci sono il dizionario e omaggio sulla parte superiore ma non potrà giocare.\n\n<color=#FF5454FF>Nota1: Si può giocare tutto episodio principale senza acquisto di questo opzione</color>\nNota2: E' conveniente acquistare pacchetti se pensate di acquistare altri opzioni.";
            // _price_ appears three times: in the body and in each of the two coloured notes. A
            // single replace-all covers all of them.
            Charge.Plan3 = "Si potrà prendere il dizionario e l'omaggio. Non ci saranno altri opzioni.  Potete acquistare con _price_ ma non vale la pena pagare.\n\n<color=#FF5454FF>nota 1: -non ha valore di _price_.</color>\n<color=#FF5454FF>nota 2: Veramente non ha valore di _price_.</color>\nNota 3 : E' conveniente acquistare pacchetti se pensate di acquistare altri opzioni.";
            Charge.PackA = "E' il pacchetto di tutti opzioni 1 e 2. Si prega di controllare il contenuto di ciascun opzione in ciascun articolo.\n\n<color=#FF5454FF>nota : Si può giocare tutto episodio principale senza acquisto del questo pacchetto</color>";
            Charge.PackB = "E' il pacchetto di tutti opzioni 1, 2 e 3. Potrà giocare tutto. Si prega di controllare il contenuto di ciascun opzione in ciascun articolo.\n\n<color=#FF5454FF>nota 1: Include opzione 3</color>\n<color=#FF5454FF>nota 2: Si prega di controllare bene il contenuto dell'opzione 3.</color>\nNota 3 : Se non è necessario l'opzione 3, è meglio acquistare altri opzioni o pacchetto.";
            Charge.PackC = "E' il pacchetto di tutti opzioni 2 e 3. Si prega di controllare il contenuto di ciascun opzione in ciascun articolo.\n\n<color=#FF5454FF>nota 1: E' un pacchetto che chi vuole acquistare dopo che acquistato l'opzione 1</color>\n<color=#FF5454FF>nota 2:Si prega di controllare il contenuto dell'opzione 3</color>\nNota 3 : E' meglio acquistare solo l'opzione 2 se non vuole acquistare l'opzione 3";
            Charge.RestoreTitle = "ricostruzione";
            Charge.Restore = "Ripristina piani e pacchetti che hai acquistato in precedenza。";
            Charge.SuccessCharge = "Gli elementi a pagamento sono stati rilasciati";
            Charge.AlreadyBuy = "Acquistato";
            Charge.CantBuy = "Non è possibile acquistare";

            UITEXT.Finish = "Per finire";
            UITEXT.Load = "Carico";
            UITEXT.Save = "Salvo";
            UITEXT.SaveUptoThisPoint = "Salvare fino ad ora";
            UITEXT.SkipAds = "Skip pubblicita";
            UITEXT.Mail1 = "Feedback per aspetto dopo sette anni";
            UITEXT.Mail2 = "i punti di insoddisfazione・miglioramenti\n";
            UITEXT.Mail3 = "---------Di seguito viene visualizzato la versione di OS---------\n---------Per favore cancella se non ne ha bisogno---------";
            UITEXT.Qinteresting1 = "Grazie per avere giocato \"Aspetterò tra 7 anni\"\n\nil gioco è stato interessante?";
            UITEXT.Qinteresting2 = "E' stato interessante";
            UITEXT.Qinteresting3 = "non era molto\ninteressante";
            UITEXT.QReview1 = "Grazie\nPotresti lasciare un recensione l'app store\n(riceverai un episodio dopo la recensione)";
            UITEXT.QReview2 = "Lascio recensione";
            UITEXT.QReview3 = "non lascio recensione";
            UITEXT.QMail1 = "Grazie mille\n\nse è possibile, potete dirci i punti di insoddisfazione e miglioramento";
            UITEXT.QMail2 = "i punti di insoddisfazione\nmando una e-mail";
            UITEXT.QMail3 = "non mando una e-mail";
            // GameClear1 uses \n\n and \n breaks to stack the warning, and GameClear2 breaks its
            // label after the first line.
            UITEXT.GameClear1 = "Risetto il giocco\n\nquando effettuato questo operazione una volta\nnon si può tornare in dietro";
            UITEXT.GameClear2 = "già risettato\nmettere in modo";
            UITEXT.GameClear3 = "annulla";
            UITEXT.Language1 = "cambio la lingua\n\nnon verrà cambiato la lingua gia salvata\nnon verrà cambiato";
            UITEXT.Language2 = "Giapponese";
            UITEXT.Language3 = "Cinese";
            UITEXT.UseCoin1 = "Avevo la disponibilità dei monete\n liberato uno dei episodi\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "Ho capito";
            UITEXT.ChackEncyclopedia1 = "Nel dizionario, ci sono informazione che coinvolgono molto alla storia\nattenzione";
            UITEXT.ChackEncyclopedia2 = "Guardo";
            UITEXT.ChackEncyclopedia3 = "non guardo";

            // SNSBody ends with two plain full stops and has no escapes or markup.
            Share.SNSBody = "7 anni fa, ho perso la memoria.. Ma solo una promessa, non può essere dimenticata..";
            Share.Success = "Condividi";
            Share.Error = "Fallito";
            Share.ErrorAuth = "Autenticazione fallita";

            Error.NetworkError = "Si prega di connettersi alla rete";
            Error.PurchaserError = "Fallito";
            Error.PurchaserConnectError = "Impossibile connettersi al negozio";

            Ads.LoadError = "Caricamento annunci";
            Ads.SuccessReward = "Episodio è stato rilasciato";
        }

        /// <summary>
        /// Applies the Thai text and, like RU and IT, translates the six titles. Thai script has no
        /// spaces between words, so any line wrapping relies on the \n breaks written into the
        /// longer strings.
        /// </summary>
        public static void TH()
        {
            Charge.ButtonText1 = "ไม่ซื้อ";
            Charge.ButtonText2 = "ซื้อ";
            Charge.RestoreButtonText1 = "ยกเลิก";
            Charge.RestoreButtonText2 = "ย้อนกลับ";
            Charge.Plan1Title = "แพ็คเกจ 1";
            Charge.Plan2Title = "แพ็คเกจ 2";
            Charge.Plan3Title = "แพ็คเกจ 3";
            Charge.PackATitle = "แพลน A";
            Charge.PackBTitle = "แพลน B";
            Charge.PackCTitle = "แพลน C";
            // The notes use the same colour tags and \n\n spacing as the other languages, so the
            // red tone and the empty line before the notes appear in the same places.
            Charge.Plan1 = "สามารถเล่น Episode \"SideStory&Epilogue\" ซึ่งอยู่ที่ส่วนล่างได้แล้ว สามารถเล่นได้แค่ Episode ที่อยู่ส่วนล่างเท่านั้น ในกรณีที่เป็นแบบฟรีจำเป็นต้องดูคลิปโฆษณาในการเล่น Episode แต่ก็ไม่จำเป็นสำหรับ Episode นี้\n\n<color=#FF5454FF>ข้อควรระวัง 1：ถึงจะไม่ซื้อแพ็กเกจนี้ก็สามารถเล่น Main Episode ได้ฟรีทั้งหมด</color>\nข้อควรระวัง 2：กรณีที่ซื้อแพ็กเกจอื่นด้วยจะคุ้มค่ากว่าเดิมเล็กน้อย\n";
            Charge.Plan2 = "สามารถเล่น Episode \"SideStory&Epilogue\" ซึ่งอยู่ที่ส่วนบนได้แล้ว สามารถเล่นได้แค่ Episode ที่อยู่ส่วนบนเท่านั้น คลังคำศัพท์และด่านแถมจะอยู่ที่ Episode ส่วนบนแต่จะไม่ถูกปลดล็อค\n\n<color=#FF5454FF>ข้อควรระวัง 1：แพ็กเกจนี้ราคาเท่ากับแพ็กเกจ 1 แต่จะมีจำนวน Episode น้อยกว่าแพ็กเกจ 1</color>\nข้อควรระวัง 2：กรณีที่ซื้อแพ็กเกจอื่นด้วยจะคุ้มค่ากว่าเดิมเล็กน้อย";
            Charge.Plan3 = "สามารถดูคลังคำศัพท์และด่านแถมเล็กน้อยได้แล้ว จะไม่มีส่วนที่นอกเหนือจากนี้แต่อย่างใด ถ้าซื้อแพ็กเกจนี้ทางเราก็ขอขอบคุณเป็นอย่างมาก แต่จริงๆแล้วแพ็กเกจนี้ไม่จำเป็นที่จะต้องซื้อเลย\n\n<color=#FF5454FF>ข้อควรระวัง 1：ไม่มีค่าที่จะต้องเสียเงิน</color>\n<color=#FF5454FF>ข้อควรระวัง 2：ไม่มีค่าที่จะต้องเสียเงินจริงๆ</color>\nข้อควรระวัง 3：กรณีที่ซื้อแพ็กเกจอื่นด้วยจะคุ้มค่ากว่าเดิมเล็กน้อย";
            Charge.PackA = "แพ็คเกจ  1และ 2  กรุณาตรวจสอบรายละเอียดของแต่ละแพ็กเกจตามหัวข้อต่างๆ\n\n<color=#FF5454FF>ข้อควรระวัง：ถึงจะไม่ซื้อแพ็กเกจนี้ก็สามารถเล่น Main Episode ได้ฟรีทั้งหมด</color>";
            Charge.PackB = "แพ็คเกจ  1, 2 และ 3  ทุกส่วนจะถูกปลดล็อค กรุณาตรวจสอบรายละเอียดของแต่ละแพ็กเกจตามหัวข้อต่างๆ\n\n<color=#FF5454FF>ข้อควรระวัง 1：แพ็กเกจ 3 จะรวมอยู่ด้วย</color>\n<color=#FF5454FF>ข้อควรระวัง 2：กรุณาตรวจสอบรายละเอียดของแพ็กเกจ 3 ให้ดี</color>\nข้อควรระวัง 3：กรณีที่คิดว่าไม่จำเป็นที่จะต้องซื้อแพ็กเกจ 3 ถ้าซื้อแพ็กเกจอื่นอาจจะคุ้มกว่าเล็กน้อย";
            Charge.PackC = "แพ็คเกจ  2และ 3  กรุณาตรวจสอบรายละเอียดของแต่ละแพ็กเกจตามหัวข้อต่างๆ\n\n<color=#FF5454FF>ข้อควรระวัง 1：เป็นแพ็กเกจสำหรับผู้ที่ซื้อแพ็กเกจ 1แล้วต้องการจะซื้อแพ็กเกจที่เหลืออีก</color>\n<color=#FF5454FF>ข้อควรระวัง 2：กรุณาตรวจสอบรายละเอียดของแพ็กเกจ 3 ให้ดี</color>\nข้อควรระวัง 3：กรณีที่คิดว่าไม่จำเป็นที่จะต้องซื้อแพ็กเกจ 3 ถ้าซื้อแพ็กเกจ 2 อย่างเดียวอาจจะคุ้มกว่าเล็กน้อย";
            Charge.RestoreTitle = "ย้อนกลับ";
            Charge.Restore = "ย้อนกลับไปที่แพลนและแพ็คเกจที่เคยซื้อไว้";
            Charge.SuccessCharge = "ส่วนที่ต้องเสียเงินได้ถูกปลดล็อคแล้ว";
            Charge.AlreadyBuy = "ซื้อเรียบร้อย";
            Charge.CantBuy = "ไม่สามารถซื้อได้";

            UITEXT.Finish = "ออกจากเกมส์";
            UITEXT.Load = "โหลดเกมส์";
            UITEXT.Save = "เซฟเกมส์";
            UITEXT.SaveUptoThisPoint = "เซฟเกมส์";
            UITEXT.SkipAds = "ข้ามโฆษณา";
            UITEXT.Mail1 = "Feedback ของ \"จะรอเธออยู่ที่อีก 7 ปีข้างหน้า\"";
            UITEXT.Mail2 = "ข้อเสียหรือจุดที่ไม่พึงประสงค์ ・ จุดที่ควรปรับปรุงและอื่นๆ\n";
            UITEXT.Mail3 = "---------เวอร์ชั่น OS และอื่นๆจะแสดงขึ้นมาด้านล่าง---------\n---------ถ้าไม่จำเป็นกรุณาลบออกไป---------\n";
            // Qinteresting1 puts the game title in escaped quotation marks and uses \n\n before
            // the question, in line with the other translations' layout.
            UITEXT.Qinteresting1 = "ขอขอบคุณที่เล่นเกมส์ \"จะรอเธออยู่ที่อีก 7 ปีข้างหน้า\"\n\nเกมส์สนุกไหมคะ？";
            UITEXT.Qinteresting2 = "สนุกมาก";
            UITEXT.Qinteresting3 = "ไม่ค่อยสนุก";
            UITEXT.QReview1 = "ขอขอบคุณมากค่ะ ถ้าเป็นไปได้ช่วยไปรีวิวเกมส์กันที่ App Store กันด้วยนะคะ ถ้าเข้าไปรีวิวแล้ว Episodeหนึ่งหลังจากที่เคลียร์เกมส์แล้วจะถูกปลดล็อค";
            UITEXT.QReview2 = "รีวิว";
            UITEXT.QReview3 = "ไม่รีวิว";
            UITEXT.QMail1 = "ขอขอบคุณมากค่ะ ถ้าเป็นไปได้กรุณาบอกข้อเสีย จุดที่ไม่พึงประสงค์หรือจุดที่ควรปรับปรุงกันด้วยนะคะ";
            UITEXT.QMail2 = "อีเมลไปบอกข้อเสีย";
            UITEXT.QMail3 = "ไม่อีเมล";
            UITEXT.GameClear1 = "ทำเกมส์ให้อยู่ในสถาพที่เคลียร์แล้ว ถ้าทำไปครั้งหนึ่งแล้วจะไม่สามารถกลับไปเป็นเหมือนเดิมได้";
            UITEXT.GameClear2 = "ทำเกมส์ให้อยู่ในสถาพที่เคลียร์แล้ว";
            UITEXT.GameClear3 = "ยกเลิก";
            UITEXT.Language1 = "เปลี่ยนภาษาของเกมส์ ภาษาของเกมส์ที่เซฟไว้แล้วจะไม่เปลี่ยน";
            UITEXT.Language2 = "ภาษาญี่ปุ่น";
            UITEXT.Language3 = "ภาษาจีน";
            UITEXT.UseCoin1 = "มีเหรียญแล้ว Episode หนึ่งได้ถูกปลดล็อคแล้ว";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "เข้าใจแล้ว";
            UITEXT.ChackEncyclopedia1 = "ในคลังคำศัพท์จะมี Spoil ข้อมูลที่เกี่ยวข้องกับเรื่องราวของเกมส์ไว้อย่างมาก กรุณาระวังด้วย";
            UITEXT.ChackEncyclopedia2 = "ดู";
            UITEXT.ChackEncyclopedia3 = "ไม่ดู";

            // SNSBody uses a run of full stops and an ellipsis of plain dots; these are ordinary
            // characters stored as written.
            Share.SNSBody = "เมื่อ 7 ปีที่แล้ว ผมได้สูญเสียความทรงจำไป.... แต่มีอยู่สิ่งหนึ่งที่ไม่อาจลืมได้ นั่นก็คือ คำสัญญานั้น...";
            Share.Success = "แชร์แล้ว";
            Share.Error = "ล้มเหลว";
            Share.ErrorAuth = "การรับรองล้มเหลว";

            Error.NetworkError = "กรุณาเชื่อมต่ออินเตอร์เน็ต";
            Error.PurchaserError = "ล้มเหลว";
            Error.PurchaserConnectError = "ไม่สามารถเชื่อมต่อไปที่ store ได้";

            Ads.LoadError = "กำลังโหลดโฆษณา";
            Ads.SuccessReward = "Episode ได้ถูกปลดล็อคแล้ว";
        }
        /// <summary>
        /// Sets the full list of 59 members like every other method. Since each call replaces all
        /// of them, calling this method after any other language leaves no stale string behind.
        /// </summary>
        public static void AR()
        {
            Charge.ButtonText1 = "購入しない";
            Charge.ButtonText2 = "購入する";
            Charge.RestoreButtonText1 = "キャンセル";
            Charge.RestoreButtonText2 = "復元する";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            // As in DE, Plan1 to PackC carry no colour markup or _price_ token, so any replace-all
            // applied to them leaves the text unchanged.
            Charge.Plan1 = "「SideStory&Epilogue」の下段\n";
            Charge.Plan2 = "「SideStory&Epilogue」の上段";
            Charge.Plan3 = "用語辞典とちょっとしたオマケが";
            Charge.PackA = "Plan1と2のパックです";
            Charge.PackB = "Plan1,2,3のパックです";
            Charge.PackC = "Plan2と3のパックです";
            Charge.RestoreTitle = "復元";
            Charge.Restore = "以前に購入したプランやパックを復元します。";
            Charge.SuccessCharge = "有料要素が解放されました";
            Charge.AlreadyBuy = "購入済";
            Charge.CantBuy = "購入不可";

            UITEXT.Finish = "終了します";
            UITEXT.Load = "ロードします";
            UITEXT.Save = "セーブします";
            UITEXT.SaveUptoThisPoint = "ここまでをセーブします";
            UITEXT.SkipAds = "広告をスキップします";
            UITEXT.Mail1 = "7年後で待ってるのフィードバック";
            UITEXT.Mail2 = "不満点・改善点など\n";
            UITEXT.Mail3 = "---------以下にOSのVerなどを表示しています---------\n---------必要のない場合削除して下さい---------\n";
            UITEXT.Qinteresting1 = "「7年後で待ってる」をプレイして頂きありがとうございます\n\nゲームは面白かったでしょうか？";
            UITEXT.Qinteresting2 = "面白かった";
            UITEXT.Qinteresting3 = "あまり\n面白くなかった";
            UITEXT.QReview1 = "ありがとうございます\n良ければアプリストアにてレビューしてもらえないでしょうか\n（レビューするとクリア後のエピソードの一つが解放されます）";
            UITEXT.QReview2 = "レビューする";
            UITEXT.QReview3 = "レビューしない";
            UITEXT.QMail1 = "ありがとうございます\n\nもし良ければ不満点、改善点などを教えて頂けると嬉しいです";
            UITEXT.QMail2 = "不満点を\nメールする";
            UITEXT.QMail3 = "メールしない";
            UITEXT.GameClear1 = "ゲームをクリア済の状態にします\n\nこの操作は一度行うと\n元には戻せません";
            UITEXT.GameClear2 = "クリア済の\n状態にする";
            UITEXT.GameClear3 = "キャンセル";
            UITEXT.Language1 = "ゲーム内の言語を変更します\n\nセーブデータ内の言語は\n変更されません";
            UITEXT.Language2 = "日本語";
            UITEXT.Language3 = "中文";
            UITEXT.UseCoin1 = "コインを所持していたので\nエピソードの一つを解放しました\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "分かった";
            UITEXT.ChackEncyclopedia1 = "用語辞典にはクリア後エピソードに含まれる内容（ネタバレ）があります、注意して下さい";
            UITEXT.ChackEncyclopedia2 = "見る";
            UITEXT.ChackEncyclopedia3 = "見ない";

            // The Share members follow UITEXT in the same order as everywhere else, so this block
            // can be compared line by line with any other method's.
            Share.SNSBody = "7年前、ぼくは記憶を失った…… でも、たった一つ、あの約束だけが忘れられない――";
            Share.Success = "シェアしました";
            Share.Error = "失敗しました";
            Share.ErrorAuth = "認証に失敗しました";

            Error.NetworkError = "ネットワークに接続して下さい";
            Error.PurchaserError = "失敗しました";
            Error.PurchaserConnectError = "ストアへの接続に失敗しました";

            Ads.LoadError = "広告を読み込んでいます";
            Ads.SuccessReward = "エピソードが解放されました";
        }

        /// <summary>
        /// Writes the same members in the same order as the other methods. Its literals are
        /// independent copies, so it needs its own edit whenever a shared wording changes.
        /// </summary>
        public static void TR()
        {
            Charge.ButtonText1 = "購入しない";
            Charge.ButtonText2 = "購入する";
            Charge.RestoreButtonText1 = "キャンセル";
            Charge.RestoreButtonText2 = "復元する";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            // Plan1 ends with \n while Plan2 to PackC do not, so Plan1 alone leaves a line break
            // after its text wherever it is shown.
            Charge.Plan1 = "「SideStory&Epilogue」の下段\n";
            Charge.Plan2 = "「SideStory&Epilogue」の上段";
            Charge.Plan3 = "用語辞典とちょっとしたオマケが";
            Charge.PackA = "Plan1と2のパックです";
            Charge.PackB = "Plan1,2,3のパックです";
            Charge.PackC = "Plan2と3のパックです";
            Charge.RestoreTitle = "復元";
            Charge.Restore = "以前に購入したプランやパックを復元します。";
            Charge.SuccessCharge = "有料要素が解放されました";
            Charge.AlreadyBuy = "購入済";
            Charge.CantBuy = "購入不可";

            UITEXT.Finish = "終了します";
            UITEXT.Load = "ロードします";
            UITEXT.Save = "セーブします";
            UITEXT.SaveUptoThisPoint = "ここまでをセーブします";
            UITEXT.SkipAds = "広告をスキップします";
            UITEXT.Mail1 = "7年後で待ってるのフィードバック";
            UITEXT.Mail2 = "不満点・改善点など\n";
            UITEXT.Mail3 = "---------以下にOSのVerなどを表示しています---------\n---------必要のない場合削除して下さい---------\n";
            UITEXT.Qinteresting1 = "「7年後で待ってる」をプレイして頂きありがとうございます\n\nゲームは面白かったでしょうか？";
            UITEXT.Qinteresting2 = "面白かった";
            UITEXT.Qinteresting3 = "あまり\n面白くなかった";
            UITEXT.QReview1 = "ありがとうございます\n良ければアプリストアにてレビューしてもらえないでしょうか\n（レビューするとクリア後のエピソードの一つが解放されます）";
            UITEXT.QReview2 = "レビューする";
            UITEXT.QReview3 = "レビューしない";
            UITEXT.QMail1 = "ありがとうございます\n\nもし良ければ不満点、改善点などを教えて頂けると嬉しいです";
            UITEXT.QMail2 = "不満点を\nメールする";
            UITEXT.QMail3 = "メールしない";
            UITEXT.GameClear1 = "ゲームをクリア済の状態にします\n\nこの操作は一度行うと\n元には戻せません";
            UITEXT.GameClear2 = "クリア済の\n状態にする";
            UITEXT.GameClear3 = "キャンセル";
            UITEXT.Language1 = "ゲーム内の言語を変更します\n\nセーブデータ内の言語は\n変更されません";
            UITEXT.Language2 = "日本語";
            UITEXT.Language3 = "中文";
            UITEXT.UseCoin1 = "コインを所持していたので\nエピソードの一つを解放しました\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "分かった";
            UITEXT.ChackEncyclopedia1 = "用語辞典にはクリア後エピソードに含まれる内容（ネタバレ）があります、注意して下さい";
            UITEXT.ChackEncyclopedia2 = "見る";
            UITEXT.ChackEncyclopedia3 = "見ない";

            // The four Share members are plain strings with no markup, set in the order SNSBody,
            // Success, Error, ErrorAuth.
            Share.SNSBody = "7年前、ぼくは記憶を失った…… でも、たった一つ、あの約束だけが忘れられない――";
            Share.Success = "シェアしました";
            Share.Error = "失敗しました";
            Share.ErrorAuth = "認証に失敗しました";

            Error.NetworkError = "ネットワークに接続して下さい";
            Error.PurchaserError = "失敗しました";
            Error.PurchaserConnectError = "ストアへの接続に失敗しました";

            Ads.LoadError = "広告を読み込んでいます";
            Ads.SuccessReward = "エピソードが解放されました";
        }

        /// <summary>
        /// Applies its strings to all 59 members like every other method. It is the last method in
        /// the class, and its position has no effect, because the methods don't call one another.
        /// </summary>
        public static void ID()
        {
            Charge.ButtonText1 = "購入しない";
            Charge.ButtonText2 = "購入する";
            Charge.RestoreButtonText1 = "キャンセル";
            Charge.RestoreButtonText2 = "復元する";
            Charge.Plan1Title = "Plan 1";
            Charge.Plan2Title = "Plan 2";
            Charge.Plan3Title = "Plan 3";
            Charge.PackATitle = "Pack A";
            Charge.PackBTitle = "Pack B";
            Charge.PackCTitle = "Pack C";
            // Plan1 to PackC carry no colour markup and no _price_ token, so nothing in them needs
            // replacing before display.
            Charge.Plan1 = "「SideStory&Epilogue」の下段\n";
            Charge.Plan2 = "「SideStory&Epilogue」の上段";
            Charge.Plan3 = "用語辞典とちょっとしたオマケが";
            Charge.PackA = "Plan1と2のパックです";
            Charge.PackB = "Plan1,2,3のパックです";
            Charge.PackC = "Plan2と3のパックです";
            Charge.RestoreTitle = "復元";
            Charge.Restore = "以前に購入したプランやパックを復元します。";
            Charge.SuccessCharge = "有料要素が解放されました";
            Charge.AlreadyBuy = "購入済";
            Charge.CantBuy = "購入不可";

            UITEXT.Finish = "終了します";
            UITEXT.Load = "ロードします";
            UITEXT.Save = "セーブします";
            UITEXT.SaveUptoThisPoint = "ここまでをセーブします";
            UITEXT.SkipAds = "広告をスキップします";
            UITEXT.Mail1 = "7年後で待ってるのフィードバック";
            UITEXT.Mail2 = "不満点・改善点など\n";
            UITEXT.Mail3 = "---------以下にOSのVerなどを表示しています---------\n---------必要のない場合削除して下さい---------\n";
            UITEXT.Qinteresting1 = "「7年後で待ってる」をプレイして頂きありがとうございます\n\nゲームは面白かったでしょうか？";
            UITEXT.Qinteresting2 = "面白かった";
            UITEXT.Qinteresting3 = "あまり\n面白くなかった";
            UITEXT.QReview1 = "ありがとうございます\n良ければアプリストアにてレビューしてもらえないでしょうか\n（レビューするとクリア後のエピソードの一つが解放されます）";
            UITEXT.QReview2 = "レビューする";
            UITEXT.QReview3 = "レビューしない";
            UITEXT.QMail1 = "ありがとうございます\n\nもし良ければ不満点、改善点などを教えて頂けると嬉しいです";
            UITEXT.QMail2 = "不満点を\nメールする";
            UITEXT.QMail3 = "メールしない";
            UITEXT.GameClear1 = "ゲームをクリア済の状態にします\n\nこの操作は一度行うと\n元には戻せません";
            UITEXT.GameClear2 = "クリア済の\n状態にする";
            UITEXT.GameClear3 = "キャンセル";
            UITEXT.Language1 = "ゲーム内の言語を変更します\n\nセーブデータ内の言語は\n変更されません";
            UITEXT.Language2 = "日本語";
            UITEXT.Language3 = "中文";
            UITEXT.UseCoin1 = "コインを所持していたので\nエピソードの一つを解放しました\n";
            UITEXT.UseCoin2 = "OK";
            UITEXT.UseCoin3 = "分かった";
            UITEXT.ChackEncyclopedia1 = "用語辞典にはクリア後エピソードに含まれる内容（ネタバレ）があります、注意して下さい";
            UITEXT.ChackEncyclopedia2 = "見る";
            UITEXT.ChackEncyclopedia3 = "見ない";

            Share.SNSBody = "7年前、ぼくは記憶を失った…… でも、たった一つ、あの約束だけが忘れられない――";
            Share.Success = "シェアしました";
            Share.Error = "失敗しました";
            Share.ErrorAuth = "認証に失敗しました";

            // The three Error members are set before the two Ads members, the same order as in
            // every method, and none of them depends on another.
            Error.NetworkError = "ネットワークに接続して下さい";
            Error.PurchaserError = "失敗しました";
            Error.PurchaserConnectError = "ストアへの接続に失敗しました";

            Ads.LoadError = "広告を読み込んでいます";
            Ads.SuccessReward = "エピソードが解放されました";
        }

    }
}
