-- 繳回作業資料表(每次載入時重建)
drop view if exists tsbReceiptList;
drop table if exists sysMenuBase, codPlanCode, codDepartName, tsbReceiptBase, tsbReceipt;

-- 作業權限
create table sysMenuBase (
    MenuID varchar(20) not null,
    UserSysNo smallint not null,
    Mod varchar(1) not null,
    primary key (MenuID, UserSysNo)
);

create table codPlanCode (
    plnYear smallint not null,
    plnPlanCode varchar(10) not null,
    plnPlanName varchar(100) not null,
    primary key (plnYear, plnPlanCode)
);

create table codDepartName (
    DepartNo varchar(10) primary key,
    DepartName varchar(50) not null
);

-- 可繳回的預撥(tsbKind 1)與撥付(tsbKind 2、3)，由申請、核定、撥付作業寫入；無預撥或撥付時年度為0、編號為空字串
create table tsbReceiptBase (
    tsbYear smallint not null,
    tsbApplyNo varchar(20) not null,
    tsbApplySeq smallint not null,
    tsbDecideNo varchar(20) not null,
    tsbDecideSeq smallint not null,
    tsbPrePayYear smallint not null,
    tsbPrePayNo varchar(20) not null,
    tsbPayYear smallint not null,
    tsbPayNo varchar(20) not null,
    tsbKind varchar(1) not null,
    tsbApplyWordNum varchar(50),
    tsbWorkUnitNo varchar(10),
    tsbWorkUserNo varchar(20),
    tsbPlanCode varchar(10),
    plnPlanName varchar(100),
    oulOutlayName varchar(100),
    tsbFeeName varchar(100),
    tsbTrustSubsidyName varchar(100),
    tsbPayeeName varchar(100),
    PrePayBalance numeric(14, 2) not null default 0,
    PayMoney numeric(14, 2) not null default 0,
    primary key (tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo)
);

-- 繳回
create table tsbReceipt (
    tsbYear smallint not null,
    tsbApplyNo varchar(20) not null,
    tsbApplySeq smallint not null,
    tsbDecideNo varchar(20) not null,
    tsbDecideSeq smallint not null,
    tsbPrePayYear smallint not null,
    tsbPrePayNo varchar(20) not null,
    tsbPayYear smallint not null,
    tsbPayNo varchar(20) not null,
    tsbReceiveSeq smallint not null,
    tsbKind varchar(1) not null,
    tsbReceiveDate date,
    tsbReceiveMoney numeric(14, 2) not null,
    tsbMemo varchar(200),
    tsbGroupNo varchar(20),
    tsbPayBackNo varchar(20),
    tsbCreateUser varchar(50),
    tsbCreateDTime timestamp,
    tsbModifyUser varchar(50),
    tsbModifyDTime timestamp,
    primary key (tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo, tsbReceiveSeq)
);

-- 列表：含單位名稱與已繳回合計
create view tsbReceiptList as
select b.*, d.DepartName, coalesce(r.ReceiveSum, 0) as ReceiveSum
from tsbReceiptBase b
left join codDepartName d on d.DepartNo = b.tsbWorkUnitNo
left join (select tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo, tsbKind,
                  sum(tsbReceiveMoney) as ReceiveSum
           from tsbReceipt group by 1, 2, 3, 4, 5, 6, 7, 8, 9, 10) r
    using (tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo, tsbKind);
