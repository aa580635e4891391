/*
 * Streams an endless three-lane track along +z from a pool of landscape tiles and pools of
 * obstacle, coin and bonus objects. Two tiles are live at a time, near and far, each
 * fLandPatchStep long. When the player passes the near one, Update frees it and its items and
 * moves a randomly chosen idle tile ahead of the far one. Each placed tile is filled by
 * FillLandPatch, which may first lay a barn, canyon or shed set piece and then alternates
 * RandomFillMode and FillGrid lane by lane until lane 2 reaches the tile end. Pool slots record
 * their owning tile in iLinkLandPatch, where 0 means free, and the static count of filled tiles
 * sets both the z offset of new items and the difficulty.
 */
using UnityEngine;
using System.Collections;

public class EnvironManager : MonoBehaviour {
    /// <summary>
    /// Working state of one tile fill. iLineStartPoz holds the next free cell of each lane, counted
    /// from the tile start; iItemStartFree is the per-kind search start for GetFreeItem;
    /// en_LastItemInLine is each lane's last choice, which blocks two coin runs in a row; the two
    /// dead-lock counters space out trailers and long scaffolds.
    /// </summary>
    struct structItemsGrid {
        public int iFillComplite,iGridLine,jGrid,jGridTo;
        public int[] iLineStartPoz;
        public int[] iItemStartFree;
        public int iBigItemsEnd,iLineEndPoz;
        public int[,] iItemGrid;
        public enumItemId en_CurFillItem;
        public enumItemId[] en_LastItemInLine;
        public float fGlobalGridShift;
        public int iRandFrom,iRandTo,iDeadLockItem,iDeadLockItem2,iUseItemInLine,iNumItemInLine,iUseSatellite;
        /// <summary>
        /// The argument sets only the four progress counters; the other fields start at zero, as
        /// fresh arrays, or as ITEMS_COIN.
        /// </summary>
        public structItemsGrid(int iZeroInt){
            iFillComplite=iGridLine=jGrid=jGridTo=iZeroInt;
            iLineStartPoz=new int[3];
            iItemStartFree=new int[(int)enumItemId.ITEMS_LAST];
            iBigItemsEnd=iLineEndPoz=0;
            // The clearing loop in FillLandPatch indexes up to (int)fLandPatchStep-1, so this
            // second dimension must stay at least that large.
            iItemGrid=new int[3,80];
            en_CurFillItem=enumItemId.ITEMS_COIN;
            en_LastItemInLine=new enumItemId[3];
            fGlobalGridShift=0f;
            iRandFrom=iRandTo=0;
            iDeadLockItem=iDeadLockItem2=0;
            iUseItemInLine=iNumItemInLine=0;
            iUseSatellite=0;
        }
    };
    public GameObject[] m_LandscapePrefabs;
    public GameObject[] m_LandPatch;
    private int iNumLandPatch;
    /// <summary>
    /// Every member is static, so this struct only holds shared tile progress. Tiles in play use
    /// indices 1 and up, so the value 0 in iLinkLandPatch never names a tile and can mark a free
    /// pool slot.
    /// </summary>
    struct str_CurentLandPatch {
        /// <summary>
        /// Counts tiles filled since the last reset; new items start at z fLandPatchStep times this
        /// value, and FillLandPatch raises difficulty with it.
        /// </summary>
        public static int iLandPatchCounter;
        public static int iFarLandPatch;
        public static int iNearLandPatch;
        /// <summary>
        /// The tile being filled now; every pool slot claimed during the fill is tagged with it, so
        /// RemoveLandPatch later frees them together.
        /// </summary>
        public static int iCurentLandPatch;
        /// <summary>
        /// z of each live tile's start; the far tile always sits one fLandPatchStep beyond the near
        /// one.
        /// </summary>
        public static Vector3 vFarLandPatchPos;
        public static Vector3 vNearLandPatchPos;
    }
    
    /// <summary>
    /// Rows are enumBonusSet values; column 9 holds the member count and columns 0 to 8 the catalog
    /// indices of the members, filled by FillItemCatalog.
    /// </summary>
    private int[,] iBonusSet;
    /// <summary>
    /// iBonusAppearance counts down once per bonus-eligible item placed; when it drops below zero a
    /// bonus is tried and the countdown is redrawn in [iBonusAppFrom, iBonusAppTo), that is 30 to
    /// 59.
    /// </summary>
    private int iBonusAppearance,iBonusAppFrom,iBonusAppTo;
    public enumItemId en_ItemIdList;
    public ItemCatalog[] mItemCatalog;
    public int iItemCatalogSize;
    public static EnvironManager instace;
    structItemsGrid str_ItemsGrid=new structItemsGrid(0);
    /// <summary>
    /// Length of a tile along z, and also the number of one-unit cells in each lane of the fill
    /// grid.
    /// </summary>
    float fLandPatchStep=80f;
    
    // Use this for initialization
    void Start () {
        instace=this;
        iNumLandPatch=m_LandscapePrefabs.Length;
        iItemCatalogSize=mItemCatalog.Length;
        // Must run before SetDefaultLandPatch, because filling the first two tiles draws objects
        // from the item pools.
        FillItemCatalog();
        m_LandPatch=new GameObject[iNumLandPatch];
        for(int i=0;i<iNumLandPatch;i++){
            // Tiles spawn hidden at z -100; only SetDefaultLandPatch and InitLandPatch move and
            // show them.
            m_LandPatch[i]=(GameObject)Instantiate(m_LandscapePrefabs[i],new Vector3(0f,0f,-100),Quaternion.identity);
            m_LandPatch[i].SetActive(false);
        }
        SetDefaultLandPatch(1);
    }
    
    // Update is called once per frame
    void Update () {
        // A tile is retired once its start lies more than a tile length plus 10 behind the player,
        // i.e. its far edge is over 10 units behind. Example: player at z 250 gives 160, so a near
        // tile starting at 150 is retired.
        float fEndSide=Controller.instace.transform.position.z-fLandPatchStep-10f;
        if(str_CurentLandPatch.vNearLandPatchPos.z<fEndSide){
            int i,iSaveNum=iNumLandPatch;
            // During the first seven tiles the highest tile index is left out of the draw by
            // shrinking the count for this frame only; the saved value is restored after the pick.
            if(str_CurentLandPatch.iLandPatchCounter<7){
                iNumLandPatch--;
            }
            int iSeek=0;
            RemoveLandPatch(str_CurentLandPatch.iNearLandPatch);
            // The near index still names the tile just removed. The pick is among iNumLandPatch-1
            // slots (indices 1 and up) minus the near and far ones, so Random.Range's exclusive
            // upper bound of iNumLandPatch-3 gives one draw value per candidate.
            int iFree=Random.Range(0,iNumLandPatch-3);
            // Walks indices 1 and up, skipping near and far, and places the iFree-th candidate;
            // setting i to the count stops the walk. Example: 10 tiles, near 3, far 5 leave
            // 1,2,4,6,7,8,9, and a draw of 2 picks tile 4.
            for(i=1;i<iNumLandPatch;i++){
                if(i!=str_CurentLandPatch.iNearLandPatch&&i!=str_CurentLandPatch.iFarLandPatch){
                    if(iFree==iSeek){
                        InitLandPatch(i);
                        i=iNumLandPatch;
                    }
                    iSeek++;
                }
            }        
            iNumLandPatch=iSaveNum;
        }
    }

    /// <summary>
    /// Puts tiles 1 and 2 at z 0 and fLandPatchStep and fills both, leaving the counter at 2. Mode
    /// 0 frees the current pair first; the shown callers pass 1. iCurentLandPatch is set before
    /// each fill because every slot claimed in it is tagged with that value.
    /// </summary>
    void SetDefaultLandPatch(int iStartMode){
        if(iStartMode==0){
            RemoveLandPatch(str_CurentLandPatch.iNearLandPatch);
            RemoveLandPatch(str_CurentLandPatch.iFarLandPatch);
        }
        // A counter of 0 makes FillLandPatch start all lanes of the first tile at cell 16.
        str_CurentLandPatch.iLandPatchCounter=0;
        str_CurentLandPatch.iNearLandPatch=1;
        str_CurentLandPatch.iFarLandPatch=2;
        str_CurentLandPatch.vNearLandPatchPos=new Vector3(0f,0f,0f);
        str_CurentLandPatch.vFarLandPatchPos=new Vector3(0f,0f,0f);
        str_CurentLandPatch.vFarLandPatchPos.z+=fLandPatchStep;
        m_LandPatch[str_CurentLandPatch.iNearLandPatch].transform.position=str_CurentLandPatch.vNearLandPatchPos;
        m_LandPatch[str_CurentLandPatch.iFarLandPatch].transform.position=str_CurentLandPatch.vFarLandPatchPos;        
        m_LandPatch[str_CurentLandPatch.iNearLandPatch].SetActive(true);
        m_LandPatch[str_CurentLandPatch.iFarLandPatch].SetActive(true);
        str_CurentLandPatch.iCurentLandPatch=str_CurentLandPatch.iNearLandPatch;
        FillLandPatch();
        str_CurentLandPatch.iLandPatchCounter++;
        str_CurentLandPatch.iCurentLandPatch=str_CurentLandPatch.iFarLandPatch;
        FillLandPatch();
        str_CurentLandPatch.iLandPatchCounter++;
    }

    /// <summary>
    /// Promotes far to near and places tile iCurentPatch one step beyond it, then fills it before
    /// bumping the counter. Tile z and item base z stay equal: after SetDefaultLandPatch the
    /// counter is 2 and the far tile is at 80, so the new tile goes to 160 and its items start at
    /// 80*2 = 160.
    /// </summary>
    void InitLandPatch(int iCurentPatch){
        str_CurentLandPatch.iNearLandPatch=str_CurentLandPatch.iFarLandPatch;
        str_CurentLandPatch.iFarLandPatch=iCurentPatch;
        str_CurentLandPatch.vNearLandPatchPos=str_CurentLandPatch.vFarLandPatchPos;
        str_CurentLandPatch.vFarLandPatchPos.z+=fLandPatchStep;
        m_LandPatch[iCurentPatch].transform.position=str_CurentLandPatch.vFarLandPatchPos;
        m_LandPatch[iCurentPatch].SetActive(true);
        str_CurentLandPatch.iCurentLandPatch=iCurentPatch;
        FillLandPatch();
        str_CurentLandPatch.iLandPatchCounter++;
    }
    
    /// <summary>
    /// Frees every pool slot tagged with this tile: resets its rotate and move helpers, clears the
    /// tag and hides it, leaving its position as is. The tile itself is then hidden and parked at z
    /// -200.
    /// </summary>
    void RemoveLandPatch(int iCurentPatch){
        int i,jP;
        for(i=0;i<iItemCatalogSize;i++){
            for(jP=0;jP<mItemCatalog[i].iNumCurentItems;jP++){
                if(mItemCatalog[i].iLinkLandPatch[jP]==iCurentPatch){
                    if(mItemCatalog[i].m_ItemArray[jP].GetComponent<Items>().itemRotate!=null){
                        mItemCatalog[i].m_ItemArray[jP].GetComponent<Items>().itemRotate.Reset();
                    }
                    if(mItemCatalog[i].m_ItemArray[jP].GetComponent<Items>().m_ItemMove!=null){
                        mItemCatalog[i].m_ItemArray[jP].GetComponent<Items>().m_ItemMove.MoveDiable();
                    }
                    mItemCatalog[i].iLinkLandPatch[jP]=0;
                    mItemCatalog[i].m_ItemArray[jP].SetActive(false);
                }
            }
        }
        m_LandPatch[iCurentPatch].SetActive(false);
        m_LandPatch[iCurentPatch].transform.position=new Vector3(0f,0f,-200f);
    }
    
    public void ResetInCurentPosition(){
        int i,j;
        // Items below the player's z plus speed plus 8 are freed, which clears the stretch just
        // ahead of the player as well as everything behind. Example: player at 100 with speed 12
        // frees items before z 120 and moves them to z -200; tiles stay where they are.
        float otstup=Controller.instace.transform.position.z;
        otstup+=15f+GameAttribute.gameAttribute.speed-7f;
        Vector3 v3Push=new Vector3(0f,0f,-200f);
        for(i=0;i<iItemCatalogSize;i++){
            for(j=0;j<mItemCatalog[i].iNumCurentItems;j++){
                if(mItemCatalog[i].m_ItemArray[j].transform.position.z<otstup){
                    mItemCatalog[i].iLinkLandPatch[j]=0;
                    if(mItemCatalog[i].m_ItemArray[j].GetComponent<Items>().itemRotate!=null){
                        mItemCatalog[i].m_ItemArray[j].GetComponent<Items>().itemRotate.Reset();
                    }
                    if(mItemCatalog[i].m_ItemArray[j].GetComponent<Items>().m_ItemMove!=null){
                        mItemCatalog[i].m_ItemArray[j].GetComponent<Items>().m_ItemMove.MoveDiable();
                    }
                    mItemCatalog[i].m_ItemArray[j].SetActive(false);
                    mItemCatalog[i].m_ItemArray[j].transform.position=v3Push;
                }
            }
        }
    }

    /// <summary>
    /// Returns the track to its start: redraws the bonus countdown, parks every tile including
    /// index 0 at z -200, resets the barn, frees the far then the near tile, and rebuilds tiles 1
    /// and 2 from z 0.
    /// </summary>
    public void ResetInStartPosition(){
        int i,j;
        float otstup=Controller.instace.transform.position.z;
        otstup+=10f;
        iBonusAppearance=Random.Range(iBonusAppFrom,iBonusAppTo);
        for(i=0;i<iNumLandPatch;i++){
            m_LandPatch[i].transform.position=new Vector3(0f,0f,-200f);
        }
        // The barn always occupies slot 0 of its pool, the slot FillAmbar places.
        mItemCatalog[(int)enumItemId.ITEMS_AMBAR].m_ItemArray[0].GetComponent<BarnBig>().ResetBarnRopeSack();
        RemoveLandPatch(str_CurentLandPatch.iFarLandPatch);
        RemoveLandPatch(str_CurentLandPatch.iNearLandPatch);
        SetDefaultLandPatch(1);
    }
    
    /// <summary>
    /// The class indexes mItemCatalog by enumItemId value everywhere, so the inspector array must
    /// follow the enum order.
    /// </summary>
    void FillItemCatalog(){
        iBonusSet=new int[(int)enumBonusSet.BONUS_SET_LAST,10];
        // Bonus kinds are the catalog entries from BONUS_2X_JUMP up to but not including
        // BONUS_LAST; iBonusStart is one below the first so the range test can use a strict
        // greater-than.
        int i,j,iFirstBonus=(int)enumItemId.BONUS_2X_JUMP,iBonusStart=iFirstBonus-1,iBonusEnd=(int)enumItemId.BONUS_LAST,iCurBonusSet=0,iCurNumBonusSet=0;
        iBonusAppFrom=30;
        iBonusAppTo=60;
        iBonusAppearance=Random.Range(iBonusAppFrom,iBonusAppTo);
        for(i=0;i<iItemCatalogSize;i++){
            mItemCatalog[i].SetItemArray();
            for(j=0;j<mItemCatalog[i].iNumCurentItems;j++){
                mItemCatalog[i].m_ItemArray[j]=(GameObject)Instantiate(mItemCatalog[i].m_ItemPrefab,new Vector3(0f,0f,-100),this.transform.rotation);
                mItemCatalog[i].m_ItemArray[j].SetActive(false);
            }
            if(i>iBonusStart&&i<iBonusEnd){
                iCurBonusSet=(int)mItemCatalog[i].en_BonusSet;
                // Appends index i to its set: the current count in column 9 names the free column,
                // then the count grows. Example: the third bonus of a set goes to column 2 and the
                // count becomes 3.
                iCurNumBonusSet=iBonusSet[iCurBonusSet,9];
                iBonusSet[iCurBonusSet,9]++;
                iBonusSet[iCurBonusSet,iCurNumBonusSet]=i;
            }
        }
    }
    
    //***************************************************************
    IEnumerator FillLandPatchCoroutine(){
        yield return FillLandPatch();
    }
    /// <summary>
    /// Fills tile iCurentLandPatch with items from z fLandPatchStep*counter onward. It resets the
    /// grid, derives the draw range from the counter, may lay a set piece that pushes lane starts
    /// forward, then loops RandomFillMode and FillGrid until lane 2 is full. Always returns 1.
    /// </summary>
    int FillLandPatch(){
        int i=0,iRandNum=0;
        str_ItemsGrid.iFillComplite=0;
        str_ItemsGrid.iGridLine=0;
        str_ItemsGrid.jGrid=0;
        str_ItemsGrid.jGridTo=(int)fLandPatchStep;
        if(str_CurentLandPatch.iLandPatchCounter==0){
            i=16;
        }
        str_ItemsGrid.iLineStartPoz[0]=i;
        str_ItemsGrid.iLineStartPoz[1]=i;
        str_ItemsGrid.iLineStartPoz[2]=i;
        str_ItemsGrid.iBigItemsEnd=0;
        str_ItemsGrid.iLineEndPoz=(int)fLandPatchStep;
        str_ItemsGrid.fGlobalGridShift=fLandPatchStep*str_CurentLandPatch.iLandPatchCounter;
        str_ItemsGrid.iDeadLockItem=0;
        str_ItemsGrid.iDeadLockItem2=0;
        for(i=0;i<str_ItemsGrid.jGridTo;i++){
            str_ItemsGrid.iItemGrid[0,i]=0;
            str_ItemsGrid.iItemGrid[1,i]=0;
            str_ItemsGrid.iItemGrid[2,i]=0;
        }
        // Search starts go back to 0 because RemoveLandPatch may have freed slots below the
        // previous fill's starting points.
        for(i=0;i<(int)enumItemId.ITEMS_LAST;i++){
            str_ItemsGrid.iItemStartFree[i]=0;
        }
        str_ItemsGrid.en_LastItemInLine[0]=enumItemId.ITEMS_BLANK;
        str_ItemsGrid.en_LastItemInLine[1]=enumItemId.ITEMS_BLANK;
        str_ItemsGrid.en_LastItemInLine[2]=enumItemId.ITEMS_BLANK;
        int iDifficulty=0;
        iDifficulty+=str_CurentLandPatch.iLandPatchCounter;
        // Draw range by counter: 0 gives [0,4); 3 gives [1,7) and iRandNum 1; 6 gives [2,10) and
        // iRandNum 2; from 9 on the upper bound stays at 13.
        str_ItemsGrid.iRandFrom=0;
        str_ItemsGrid.iRandTo=4;
        if(str_CurentLandPatch.iLandPatchCounter>2){
            str_ItemsGrid.iRandFrom=1;
        }
        if(str_CurentLandPatch.iLandPatchCounter>4){
            str_ItemsGrid.iRandFrom=2;
        }
        if(iDifficulty>0){
            str_ItemsGrid.iRandTo+=iDifficulty;
        }
        if(str_ItemsGrid.iRandTo>13){
            str_ItemsGrid.iRandTo=13;
        }
        // iRandNum gates the set pieces on tiles 3 and 4: 1 allows only the barn, 2 flips a coin
        // between barn and big shed.
        if(str_ItemsGrid.iRandTo>=7){
            iRandNum=1;
        }
        if(str_ItemsGrid.iRandTo>=9){
            iRandNum=2;
        }
        // The canyon goes only on tile index 9 and only while slot 0 of its scaffold pool is free,
        // so at most one live tile holds it.
        if(str_CurentLandPatch.iCurentLandPatch==9&&mItemCatalog[(int)enumItemId.CANYON_SCAFFOLD_HIGH].iLinkLandPatch[0]==0){
            FillCanyon();
        }
        if(str_CurentLandPatch.iCurentLandPatch==3||str_CurentLandPatch.iCurentLandPatch==4){
            if(iRandNum>0){
                if(iRandNum==1){
                    // The barn has a single slot, so it is skipped while another live tile holds
                    // it; the slot is tagged before FillAmbar runs.
                    if(mItemCatalog[(int)enumItemId.ITEMS_AMBAR].iLinkLandPatch[0]==0){
                        mItemCatalog[(int)enumItemId.ITEMS_AMBAR].iLinkLandPatch[0]=str_CurentLandPatch.iCurentLandPatch;
                        FillAmbar();
                    }
                }
                else{
                    int iRandAmbar=Random.Range(0,2);
                    if(iRandAmbar==0){
                        if(mItemCatalog[(int)enumItemId.ITEMS_AMBAR].iLinkLandPatch[0]==0){
                            mItemCatalog[(int)enumItemId.ITEMS_AMBAR].iLinkLandPatch[0]=str_CurentLandPatch.iCurentLandPatch;
                                FillAmbar();
                        }
                    }
                    else{
                        // GetFreeItem already tags the returned slot with this tile, so the slot
                        // is freed with the tile even when the counter test fails and no shed is
                        // placed.
                        int iCurentSheg=GetFreeItem(enumItemId.ITEMS_SHED_BIG_FULL);
                        if(iCurentSheg!=-1&&str_CurentLandPatch.iLandPatchCounter>8){
                            mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG_FULL].iLinkLandPatch[iCurentSheg]=str_CurentLandPatch.iCurentLandPatch;
                            FillShed(iCurentSheg);
                        }
                    }
                }
            }
        }
        // Each pass places one choice in lane iGridLine and then moves to the next lane, so lanes
        // are served in turn 0, 1, 2.
        while(str_ItemsGrid.iFillComplite==0){
            RandomFillMode();
            FillGrid();
        }
        return 1;
    }
    
    /// <summary>
    /// Picks the next item kind for the current lane by drawing in [iRandFrom, iRandTo). Some draws
    /// are redirected to a fallback pick among straw pack, low barrier, high barrier, coin run and,
    /// after counter 4, straw roll. Each call also decrements both lockouts and clears the run and
    /// satellite flags.
    /// </summary>
    void RandomFillMode(){
        int iRandFill=Random.Range(str_ItemsGrid.iRandFrom,str_ItemsGrid.iRandTo);
        int iFillChance=0;
        str_ItemsGrid.iDeadLockItem--;
        str_ItemsGrid.iDeadLockItem2--;
        str_ItemsGrid.iUseItemInLine=0;
        str_ItemsGrid.iNumItemInLine=1;
        str_ItemsGrid.iUseSatellite=0;
        switch((enumItemId)iRandFill){
            case enumItemId.ITEMS_BLANK:
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_BLANK;
                break;
            case enumItemId.ITEMS_COIN:
                // One draw in three gives a run of 8 coins, or a blank if this lane's last choice
                // was already coins; the other two go to the fallback.
                int iRandCoin=Random.Range(0,3);
                if(iRandCoin==2){
                    if(str_ItemsGrid.en_LastItemInLine[str_ItemsGrid.iGridLine]!=enumItemId.ITEMS_COIN){
                        str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_COIN;
                        str_ItemsGrid.iUseItemInLine=1;
                        str_ItemsGrid.iNumItemInLine=8;
                    }
                    else{
                        str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_BLANK;
                    }                
                }
                else{
                    iFillChance=1;
                }
                break;
            case enumItemId.ITEMS_ROAD_BARRIER_LOW:
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_ROAD_BARRIER_LOW;
                break;
            case enumItemId.ITEMS_STRAW_PACK:
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_STRAW_PACK;
                break;
            case enumItemId.ITEMS_ROAD_BARRIER_HIGH:
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_ROAD_BARRIER_HIGH;
                break;
            case enumItemId.ITEMS_TRAILER_FULL_STRAW:
                if(str_ItemsGrid.iDeadLockItem<0){
                    str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_TRAILER_FULL_STRAW;
                    // The lockout is decremented on every call, so after a trailer it reaches -1
                    // on the sixth call; trailer draws before then take the fallback. It is 0 at
                    // the start of each tile, so the first call there allows a trailer.
                    str_ItemsGrid.iDeadLockItem=5;
                }
                else{
                    iFillChance=1;
                }
                break;
            case enumItemId.ITEMS_TRAILER_DOUBLE_RAMP:
                int iRandSatellite=Random.Range(0,2);
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_TRAILER_DOUBLE_RAMP;
                if(iRandSatellite==1){
                    str_ItemsGrid.iUseSatellite=1;
                }
                break;
            // Barn and big shed are placed only by the set-piece code, so drawing them takes the
            // fallback.
            case enumItemId.ITEMS_AMBAR:
                iFillChance=1;
                break;
            case enumItemId.ITEMS_SHED_BIG_FULL:
                iFillChance=1;
                break;
            case enumItemId.ITEMS_STRAW_ROLL:
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_STRAW_ROLL;
                break;
            case enumItemId.ITEMS_SCAFFOLD_LONG:
                if(str_ItemsGrid.iDeadLockItem2<0){
                    str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_SCAFFOLD_LONG;
                    str_ItemsGrid.iUseSatellite=1;
                    // Blocks further long scaffolds for 400 to 899 calls, until FillLandPatch
                    // resets the lockout for the next tile.
                    str_ItemsGrid.iDeadLockItem2=Random.Range(400,900);
                }
                else{
                    iFillChance=1;
                }
                break;
        }
        if(iFillChance==1){
            int iRandFillChance=4;
            if(str_CurentLandPatch.iLandPatchCounter>4){
                iRandFillChance=5;
            }
            iRandFill=Random.Range(0,iRandFillChance);
            switch(iRandFill){
                case 0:
                    str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_STRAW_PACK;
                    break;
                case 1:
                    str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_ROAD_BARRIER_LOW;
                    break;
                case 2:
                    str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_ROAD_BARRIER_HIGH;
                    break;
                case 3:
                    if(str_ItemsGrid.en_LastItemInLine[str_ItemsGrid.iGridLine]!=enumItemId.ITEMS_COIN){
                        str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_COIN;
                        str_ItemsGrid.iUseItemInLine=1;
                        str_ItemsGrid.iNumItemInLine=8;
                    }
                    else{
                        str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_BLANK;
                    }  
                    break;
                case 4:
                    str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_STRAW_ROLL;
                    break;     
            }
        }
        // Recorded before FillGrid, which may still change en_CurFillItem.
        str_ItemsGrid.en_LastItemInLine[str_ItemsGrid.iGridLine]=str_ItemsGrid.en_CurFillItem;
    }
    
    int FillGrid(){
        int i,j,iNumSetItems=0,iItemId=0,iGridPlace=0;
        iItemId=(int)str_ItemsGrid.en_CurFillItem;
        // Footprint in cells is iTakenPlace+iInPlace+iOutPlace; a run adds iTakenPlace for each of
        // its iNumItemInLine members.
        iGridPlace=mItemCatalog[iItemId].iTakenPlace+mItemCatalog[iItemId].iInPlace+mItemCatalog[iItemId].iOutPlace;
        iNumSetItems=iGridPlace;
        if(str_ItemsGrid.iUseItemInLine==1){
            iNumSetItems+=mItemCatalog[iItemId].iTakenPlace*str_ItemsGrid.iNumItemInLine;
        }
        i=str_ItemsGrid.iLineStartPoz[str_ItemsGrid.iGridLine];
        j=i+iNumSetItems;
        // A footprint past the tile end is clipped. Example with taken 2, in 1, out 1 and a run of
        // 8: start 70 needs 20 cells, so 6 cells remain after the 4-cell footprint and the run
        // shrinks to 6/2+1 = 4. A single item that overflows always leaves a negative remainder
        // and is dropped.
        if(j>str_ItemsGrid.jGridTo){
            j=str_ItemsGrid.jGridTo;
            iNumSetItems=str_ItemsGrid.jGridTo-i;
            iNumSetItems-=iGridPlace;
            str_ItemsGrid.iNumItemInLine=iNumSetItems/mItemCatalog[iItemId].iTakenPlace;
            str_ItemsGrid.iNumItemInLine++;
            if(iNumSetItems<0){
                str_ItemsGrid.iNumItemInLine=0;
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_COIN;
            }
        }
        str_ItemsGrid.iLineStartPoz[str_ItemsGrid.iGridLine]=j;
        // The first item sits at tile base + lane start + iInPlace + iTakenPlace, and each further
        // run member iTakenPlace on. Example: counter 3, start 20, in 1, taken 2 gives z 263, 265,
        // 267.
        float fItemPositionZ=1f*mItemCatalog[iItemId].iTakenPlace;
        float fItemPoz=fLandPatchStep*str_CurentLandPatch.iLandPatchCounter;
        fItemPoz+=i;
        fItemPoz+=mItemCatalog[iItemId].iInPlace;
        fItemPoz+=fItemPositionZ;
        SetItems(str_ItemsGrid.iNumItemInLine,str_ItemsGrid.iGridLine,fItemPoz,fItemPositionZ,0f);
        // Runs after the lane start is updated, so the satellite row begins where the main
        // footprint ends.
        if(str_ItemsGrid.iUseSatellite==1){
            SetSatellite();
        }
        // Only lane 2 reaching the end completes the tile; lanes already at the end are still
        // visited, and any kind with a non-zero footprint overflows there and places nothing.
        if(j==str_ItemsGrid.jGridTo&&str_ItemsGrid.iGridLine==2){
            str_ItemsGrid.iFillComplite=1;
        }
        str_ItemsGrid.iGridLine++;
        if(str_ItemsGrid.iGridLine>2){
            str_ItemsGrid.iGridLine=0;
        }
        return 1;
    }
    
    /// <summary>
    /// Places up to iNumSetItems of en_CurFillItem in lane CurentLine at x -2, 0 or 2, stepping
    /// fSetItemStep along z. z advances only when a free slot was found, so an exhausted pool
    /// shortens the row without leaving gaps.
    /// </summary>
    void SetItems(int iNumSetItems,int CurentLine,float fStartItemPoint,float fSetItemStep,float fItemPositionY){
        int i,j;
        int iItemNum=0,iCurentItemId=0;
        float fItemPoz=fStartItemPoint;
        float fItemPositionX=-2f+2f*CurentLine;
        iCurentItemId=(int)str_ItemsGrid.en_CurFillItem;
        for(i=0;i<iNumSetItems;i++){
            iItemNum=GetFreeItem(str_ItemsGrid.en_CurFillItem);
            if(iItemNum!=-1){
                mItemCatalog[iCurentItemId].m_ItemArray[iItemNum].transform.position=new Vector3(fItemPositionX,fItemPositionY,fItemPoz);
                mItemCatalog[iCurentItemId].m_ItemArray[iItemNum].SetActive(true);
                // For bonus-eligible kinds each placed item counts the countdown down; when it
                // runs out a bonus is tried on top of the row's first position, otherwise
                // iUseCoins coins are stacked on the item.
                if(mItemCatalog[iCurentItemId].iUseBonus==1){
                    iBonusAppearance--;
                    if(iBonusAppearance<0){
                        iBonusAppearance=Random.Range(iBonusAppFrom,iBonusAppTo);
                        SetBonus(1,new Vector3(fItemPositionX,fItemPositionY+mItemCatalog[iCurentItemId].fItemHeight,fStartItemPoint));
                    }
                    else{
                        if(mItemCatalog[iCurentItemId].iUseCoins>0){
                            int iCoin=mItemCatalog[iCurentItemId].iUseCoins;
                            // Coins start iTakenPlace behind the item and step 1.5: an item at 170
                            // with taken 3 and 3 coins gets coins at 167, 168.5 and 170.
                            float fCoinPoz=fItemPoz-mItemCatalog[iCurentItemId].iTakenPlace;
                            for(j=0;j<iCoin;j++){
                                iItemNum=GetFreeItem(enumItemId.ITEMS_COIN);
                                if(iItemNum!=-1){
                                    SetOneItems(enumItemId.ITEMS_COIN,iItemNum,fItemPositionX,fItemPositionY+mItemCatalog[iCurentItemId].fItemHeight,fCoinPoz);
                                }
                                fCoinPoz+=1.5f;
                            }
                        }
                    }
                }
                fItemPoz+=fSetItemStep;
            }
        }
    }
    
    /// <summary>
    /// Makes up to iNumFound attempts to show one bonus at vCurentPos and stops at the first
    /// success. Each bonus kind uses only slot 0 of its pool, so an attempt fails while that kind
    /// is already on a tile.
    /// </summary>
    void SetBonus(int iNumFound,Vector3 vCurentPos){
        int i,iNumSelect=0,iRand=0,iRandId=0;
        enumBonusSet en_SetType=enumBonusSet.BONUS_SET_BASIC;
        for(i=0;i<iNumFound;i++){
            iRand=Random.Range(0,100);
            // Later tests override earlier ones, giving bands: 0-49 basic, 50-74 basic extension,
            // 75-94 item collect, 95-98 rare, 99 the initial basic.
            if(iRand<99){
                en_SetType=enumBonusSet.BONUS_SET_RARE;
            }
            if(iRand<95){
                en_SetType=enumBonusSet.BONUS_SET_ITEM_COLLECT;
                // The item-collect set can pick the next device part, at catalog index
                // EXTRA_MOONSHINE_01 plus the parts owned, while fewer than 5 are owned. A part
                // already on a tile falls back to a random set member.
                if(ProFile.str_PlayerData.iMooShineDeviceParts<5){
                    iNumSelect=1;
                }
                if(iNumSelect==1){
                    int iFindBonus=0;
                    // One draw in ten picks the device part, for any roll below 95, since the
                    // later band tests change only the set type and not iRandId.
                    iFindBonus=Random.Range(0,10);
                    if(iFindBonus==1){
                        iRandId=(int)enumItemId.EXTRA_MOONSHINE_01+ProFile.str_PlayerData.iMooShineDeviceParts;
                        if(mItemCatalog[iRandId].iLinkLandPatch[0]!=0){
                            iNumSelect=0;
                        }
                    }
                    else{
                        // For rolls 75 to 94 draws 6 to 9 fall back to the basic set; lower rolls
                        // are reassigned by the tests below anyway.
                        if(iFindBonus>5){
                            en_SetType=enumBonusSet.BONUS_SET_BASIC;
                        }
                        iNumSelect=0;
                    }
                }
                
            }
            if(iRand<75){
                
                en_SetType=enumBonusSet.BONUS_SET_BASIC_EXTENSION;
            }
            if(iRand<50){
                en_SetType=enumBonusSet.BONUS_SET_BASIC;
            }
            if(iNumSelect==0){
                // Uniform pick among the members of the chosen set, using the count in column 9.
                iRand=Random.Range(0,iBonusSet[(int)en_SetType,9]);
                iRandId=iBonusSet[(int)en_SetType,iRand];        
            }
            if(mItemCatalog[iRandId].iLinkLandPatch[0]==0){
                mItemCatalog[iRandId].iLinkLandPatch[0]=str_CurentLandPatch.iCurentLandPatch;
                mItemCatalog[iRandId].m_ItemArray[0].transform.position=vCurentPos;
                mItemCatalog[iRandId].m_ItemArray[0].SetActive(true);
                i=iNumFound;
            }
        }
    }
    
    /// <summary>
    /// Adds a row of the main kind's satellite (en_LineSatId) right after the main item, in the
    /// same or an adjacent lane. The count is drawn in [2, iMaxSatInLine) of the main kind, and
    /// each member reserves the satellite's iTakenPlace+1 cells.
    /// </summary>
    void SetSatellite(){
        int iItemId=(int)str_ItemsGrid.en_CurFillItem,i=0;
        int iTempIndex=0;
        int iLineStart=str_ItemsGrid.iLineStartPoz[str_ItemsGrid.iGridLine];
        int iInNum=Random.Range(2,mItemCatalog[iItemId].iMaxSatInLine);
        iItemId=(int)mItemCatalog[(int)str_ItemsGrid.en_CurFillItem].en_LineSatId;
        float fPlace=(mItemCatalog[iItemId].iTakenPlace+1)*iInNum;
        int iLineFin=iLineStart+(int)fPlace;
        // Clipping example: start 70, satellite taken 3 and count 4 need 16 cells; only 10 remain,
        // so the count becomes 10/4 = 2 and the lane is reserved to the end.
        if(iLineFin>str_ItemsGrid.jGridTo){
            fPlace=str_ItemsGrid.jGridTo-iLineStart;
            iInNum=(int)fPlace/(mItemCatalog[iItemId].iTakenPlace+1);
        }
        i=Random.Range(0,3);
        i--;
        iTempIndex=str_ItemsGrid.iGridLine+i;
        if(iTempIndex<0){
            iTempIndex=0;
        }
        if(iTempIndex>2){
            iTempIndex=2;
        }
        // An adjacent lane already filled past this point cannot take the row, so it goes to the
        // current lane; a lane that is behind jumps forward to the row end, skipping its gap.
        if(str_ItemsGrid.iLineStartPoz[iTempIndex]>iLineStart){
            iTempIndex=str_ItemsGrid.iGridLine;
        }
        str_ItemsGrid.en_CurFillItem=(enumItemId)iItemId;
        // Members are spaced iTakenPlace+0.5 apart, while each reserves iTakenPlace+1 cells.
        float fItemPositionZ=1f*mItemCatalog[iItemId].iTakenPlace+0.5f;
        float fItemPoz=fLandPatchStep*str_CurentLandPatch.iLandPatchCounter;
        fItemPoz+=iLineStart+fItemPositionZ;
        str_ItemsGrid.iLineStartPoz[iTempIndex]=iLineStart+(int)fPlace;
        SetItems(iInNum,iTempIndex,fItemPoz,fItemPositionZ,0f);
        // Short-scaffold satellites may be capped, after tile 16 with a one-in-three chance, by a
        // second short scaffold. It is placed only if it ends before the tile edge.
        if(iInNum!=0&&iItemId==(int)enumItemId.ITEMS_SCAFFOLD_SHOT){
            iItemId=(int)enumItemId.ITEMS_SCAFFOLD_SHOT_2;
            i=Random.Range(0,3);
            if(str_CurentLandPatch.iLandPatchCounter>16&&i==1){
                fItemPoz+=fPlace;
                fItemPoz+=mItemCatalog[iItemId].iTakenPlace;
                iLineStart=str_ItemsGrid.iLineStartPoz[iTempIndex];
                fPlace=mItemCatalog[iItemId].iTakenPlace+mItemCatalog[iItemId].iInPlace;
                iLineFin=iLineStart+(int)fPlace;
                if(iLineFin<str_ItemsGrid.jGridTo){
                    str_ItemsGrid.en_CurFillItem=(enumItemId)iItemId;
                    SetItems(1,iTempIndex,fItemPoz,fItemPositionZ,0f);
                    str_ItemsGrid.iLineStartPoz[iTempIndex]+=(int)fPlace;
                }
            }
        }
    }
    
    /// <summary>
    /// Shows the given pool slot at a point and tags it with the current tile; it does not check
    /// whether the slot is free.
    /// </summary>
    void SetOneItems(enumItemId en_CurentItemId,int iItemNum,float fXPos,float fYPos,float fZPos){
        mItemCatalog[(int)en_CurentItemId].iLinkLandPatch[iItemNum]=str_CurentLandPatch.iCurentLandPatch;
        mItemCatalog[(int)en_CurentItemId].m_ItemArray[iItemNum].transform.position=new Vector3(fXPos,fYPos,fZPos);
        mItemCatalog[(int)en_CurentItemId].m_ItemArray[iItemNum].SetActive(true);
    }
    
    /// <summary>
    /// First-fit search from the kind's remembered start. The start is set to the claimed index,
    /// which is now taken, so the next search re-checks it and moves on. Returns -1 when every slot
    /// from there up is tagged.
    /// </summary>
    int GetFreeItem(enumItemId en_CurentItemId){
        int i,iCurentItemNum=0,iCurentArrayId=(int)en_CurentItemId;
        int iSeekStart=str_ItemsGrid.iItemStartFree[iCurentArrayId];
        int iSeekFin=mItemCatalog[iCurentArrayId].iNumCurentItems;
        for(i=iSeekStart;i<iSeekFin;i++){
            if(mItemCatalog[iCurentArrayId].iLinkLandPatch[i]==0){
                mItemCatalog[iCurentArrayId].iLinkLandPatch[i]=str_CurentLandPatch.iCurentLandPatch;
                iCurentItemNum=i;
                str_ItemsGrid.iItemStartFree[iCurentArrayId]=i;
                i=iSeekFin;
                return iCurentItemNum;
            }
        }
        return -1;
    }
    
    /// <summary>
    /// Barn set piece: pushes all lanes to the barn's iTakenPlace plus 6, shows the barn in slot 0
    /// at x 0, z base+10, tries two bonuses above it, and lays 12 centre-lane coins from base to
    /// base+16.5. iGridLine goes back to 0 so filling resumes at lane 0.
    /// </summary>
    void FillAmbar(){
        int i;
        int iStartPosition=mItemCatalog[(int)enumItemId.ITEMS_AMBAR].iTakenPlace;
        str_ItemsGrid.iLineStartPoz[0]=iStartPosition+6;
        str_ItemsGrid.iLineStartPoz[1]=iStartPosition+6;
        str_ItemsGrid.iLineStartPoz[2]=iStartPosition+6;
        int iItemNum;
        float fItemPositionX=0f;
        float fItemPositionY=0f;
        float fItemPositionZ=0f;
        float fItemPoz=fLandPatchStep*str_CurentLandPatch.iLandPatchCounter;
        float fBonusHeight=mItemCatalog[(int)enumItemId.ITEMS_STRAW_PACK].fItemHeight;
        SetOneItems(enumItemId.ITEMS_AMBAR,0,fItemPositionX,fItemPositionY,fItemPoz+10f);
        mItemCatalog[(int)enumItemId.ITEMS_AMBAR].m_ItemArray[0].GetComponent<BarnBig>().SetBarnRopeSack();
        //***Bonus on AmbarGate
        SetBonus(2,new Vector3(fItemPositionX,fBonusHeight+10f,fItemPoz+10f));
        //***Coin Gate
        fItemPositionY=0f;
        fItemPositionX=0f;
        for(i=0;i<12;i++){
            iItemNum=GetFreeItem(enumItemId.ITEMS_COIN);
            if(iItemNum!=-1){
                fItemPositionZ=fItemPoz+1.5f*i;
                SetOneItems(enumItemId.ITEMS_COIN,iItemNum,fItemPositionX,fItemPositionY,fItemPositionZ);
            }
        }
        str_ItemsGrid.iGridLine=0;
    }
    
    /// <summary>
    /// Canyon set piece: the high scaffold in slot 0 at base+12, then six bridges in slots 0 to 5
    /// every 11 units from base+14.5, the last at base+69.5. Lane 0 and one random lane start after
    /// the scaffold's iTakenPlace plus 6; if the random lane is 0 only lane 0 moves.
    /// </summary>
    void FillCanyon(){
        int i,j;
        int iStartPosition=mItemCatalog[(int)enumItemId.CANYON_SCAFFOLD_HIGH].iTakenPlace;
        str_ItemsGrid.iLineStartPoz[0]=iStartPosition+6;
        i=Random.Range(0,3);
        str_ItemsGrid.iLineStartPoz[i]=iStartPosition+6;
        int iSaveLine=i;
        // Lane index to x: 2i-2 maps lanes 0, 1, 2 to -2, 0, 2.
        i*=2;
        i-=2;
        float fItemPositionX=1f*i;
        float fItemPositionY=0f;
        float fItemPoz=fLandPatchStep*str_CurentLandPatch.iLandPatchCounter;
        fItemPoz+=12f;
        int iItemNum=0;
        SetOneItems(enumItemId.CANYON_SCAFFOLD_HIGH,iItemNum,fItemPositionX,fItemPositionY,fItemPoz);
        fItemPoz+=2.5f;
        for(j=0;j<6;j++){
            SetOneItems(enumItemId.CANYON_BRIDGE,j,fItemPositionX,fItemPositionY,fItemPoz);
            iBonusAppearance--;
            // Each bridge counts the bonus down; on expiry three bonus attempts go 8 above and 5
            // ahead, otherwise six coins run along the bridge's lane 8 above, 1.5 apart.
            if(iBonusAppearance<0){
                iBonusAppearance=Random.Range(iBonusAppFrom,iBonusAppTo);
                SetBonus(3,new Vector3(fItemPositionX,fItemPositionY+8f,fItemPoz+5f));
            }
            else{
                str_ItemsGrid.en_CurFillItem=enumItemId.ITEMS_COIN;
                SetItems(6,iSaveLine,fItemPoz,1.5f,fItemPositionY+8f);
            }
            fItemPoz+=11f;
            i=Random.Range(0,3);
            iSaveLine=i;
            // Height walk: lane 0 lowers the next bridge by 1 and bounces -1 up to 1, other lanes
            // raise it. Example: 0, lane 2 gives 1, lane 0 gives 0, lane 0 again gives 1.
            if(i==0){
                fItemPositionY-=1f;
                if(fItemPositionY<0f){
                    fItemPositionY=1f;
                }
            }
            else{
                fItemPositionY+=1f;
            }
            i*=2;
            i-=2;
            // No direct step between the outer lanes; such a draw goes to the centre lane, keeping
            // iSaveLine and x in step for the coin row.
            if(fItemPositionX==2f&&i==-2){
                i=0;
                iSaveLine=1;
            }
            if(fItemPositionX==-2f&&i==2){
                i=0;
                iSaveLine=1;
            }
            fItemPositionX=1f*i;
        }
    }
    
    /// <summary>
    /// Big shed set piece: all lanes start past the shed's full footprint, the shed goes in a
    /// random lane at base + iInPlace, and the bonus point starts 5 beyond it.
    /// </summary>
    void FillShed(int iCurentSheg){
        int iStartPosition=mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG_FULL].iTakenPlace+mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG_FULL].iInPlace+mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG_FULL].iOutPlace;
        str_ItemsGrid.iLineStartPoz[0]=iStartPosition;
        str_ItemsGrid.iLineStartPoz[1]=iStartPosition;
        str_ItemsGrid.iLineStartPoz[2]=iStartPosition;
        int i=Random.Range(0,3);
        i*=2;
        i-=2;
        float fItemPositionX=1f*i;
        float fItemPositionY=0f;
        //***BigSheg
        float fItemPoz=fLandPatchStep*str_CurentLandPatch.iLandPatchCounter;
        float fBonusHeight=mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG_FULL].fItemHeight;
        fItemPoz+=mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG_FULL].iInPlace;
        SetOneItems(enumItemId.ITEMS_SHED_BIG_FULL,iCurentSheg,fItemPositionX,fItemPositionY,fItemPoz);
        fItemPoz+=5f;
        // Before tile 14 the shed gets a single bonus. After that, up to two small sheds follow
        // it, each pushing all lanes back by its length.
        if(str_CurentLandPatch.iLandPatchCounter<14){
            SetBonus(1,new Vector3(fItemPositionX,fBonusHeight,fItemPoz));
        }
        else{
            //***SmallShedWithBonus
            int iSmallSheg=Random.Range(0,3),iCurentStared,j;
            for(j=0;j<iSmallSheg;j++){
                iCurentStared=GetFreeItem(enumItemId.ITEMS_SHED_BIG);
                if(iCurentStared!=-1){
                    i=Random.Range(0,3);
                    i*=2;
                    i-=2;
                    fItemPositionX=1f*i;
                    // The first small shed sits 7 past the big shed; each later one is its
                    // predecessor's iTakenPlace plus 2 further on.
                    fItemPoz+=2f;
                    SetOneItems(enumItemId.ITEMS_SHED_BIG,iCurentStared,fItemPositionX,fItemPositionY,fItemPoz);
                    str_ItemsGrid.iLineStartPoz[0]+=mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG].iTakenPlace;
                    str_ItemsGrid.iLineStartPoz[1]+=mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG].iTakenPlace;
                    str_ItemsGrid.iLineStartPoz[2]+=mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG].iTakenPlace;
                    fItemPoz+=mItemCatalog[(int)enumItemId.ITEMS_SHED_BIG].iTakenPlace;
                }
            }
            // The bonus uses the last placed shed's lane, 5 back from the running point; with no
            // small shed placed that is exactly the big shed's z.
            SetBonus(1,new Vector3(fItemPositionX,fBonusHeight,fItemPoz-5f));
        }
        // Filling resumes at lane 0 after the set piece.
        str_ItemsGrid.iGridLine=0;
    }
}
