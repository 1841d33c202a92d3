/*
 * Processes an in-app purchase. The receipt is refused if this user already used it or if the
 * store item was already bought once, and the receipt and signature must then pass
 * VirtualInAppVerifyReceiptGooglePlay. Only after these checks is the store item read for the
 * user's level, stamped with the purchase details and recorded by buyInAppItem. The game record is
 * then read again so the response carries the balances after the purchase.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

// 아이템 결제
public class VirtualServerPostPayment : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_Payment cs = fromJson<CS_Payment>(sendPacket);

        // (필수) 변수 분해
        string region = cs.region;              // 국가 코드
        string store = cs.store;                // 스토어 이름
        long store_idx = cs.store_idx;            // 여기에 결제코드 들어감    
        string p_id = cs.p_id;                  // 아이템 위치별 ID

        string receipt = cs.receipt;            // 영수증
        string signature = cs.signature;        // 영수증에 대한 결과

        eServerError eResult;

        // 1-1 영수증 중복 사용 체크
        VirtualLogUserPaymentsDAO userPayment = new VirtualLogUserPaymentsDAO();
        // Both repeat checks return ERR_ALREADY_EXIST_RECEIPT, so the two cases share one error
        // code.
        if (userPayment.checkSameReceipt(cs.uidx, cs.receipt))
            return toError(eServerError.ERR_ALREADY_EXIST_RECEIPT);

        // 1-2 구매 횟차 제한 아이템인지 체크
        if ( userPayment.checkAlreadyBuyOnlyOnce(cs.uidx, cs.store_idx) )
            return toError(eServerError.ERR_ALREADY_EXIST_RECEIPT);

        // 2. 영수증 정상 체크
        VirtualInAppVerifyReceiptGooglePlay verifier = new VirtualInAppVerifyReceiptGooglePlay();
        if (!verifier.verify(receipt, signature))
            return toError(eServerError.ERR_INVALID_RECEIPT);


        // 3. 인앱 정보 얻어옴
        VirtualUserGameDAO userGame = new VirtualUserGameDAO();
        VirtualUserGameDB game = userGame.readUserGame(cs.uidx);

        VirtualStoresDAO storeDAO = new VirtualStoresDAO();

        // The lookup takes the user's level, so it depends on the game record read just above.
        VirtualStoresDAO.StoreGoods tm = storeDAO.readStoreItemByItemIdx(cs.uidx, store_idx, game.level, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        // 4. 디비 갱신
        tm.region = region;
        tm.store = store;
        tm.payment_id = p_id;
        tm.receipt = receipt;
        tm.signature = signature;

        // The store row now carries the region, store, payment id, receipt and signature, and is
        // recorded as one purchase.
        userPayment.buyInAppItem(cs.uidx, tm);

        // 5. 구매 후 재화 정보
        game = userGame.readUserGame(cs.uidx);

        SC_Payment sc = new SC_Payment();

        sc.cash = game.cash;
        sc.gold = game.gold;
        sc.hook = game.hook;

        sc.vip_level = 0;
        sc.vip_exp = 0;
        sc.vip_max_exp = 0;

        sc.auto_count = game.auto_count;
        sc.retry_count = game.retry_count;

        sc.store_idx = store_idx;
        // isGift is 1 only when the bought item's type is p. Any other type gives 0.
        sc.isGift = (tm.item_type.Equals("p")) ? 1 : 0;

        return toJson(sc);
    }
}
