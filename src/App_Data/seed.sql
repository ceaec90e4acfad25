-- 範例資料：作業TSB01，使用者1(全部單位)、2(本單位)、3(無權限)
insert into sysMenuBase values ('TSB01', 1, '2'), ('TSB01', 2, '1');
insert into codDepartName values ('A01', '社會福利科'), ('B02', '兒少保護科');
insert into codPlanCode values (115, 'P01', '弱勢家庭補助計畫'), (115, 'P02', '社區照顧計畫');

-- 預撥12筆(第二頁由第11筆起)
insert into tsbReceiptBase
select 115, 'A' || lpad(n::text, 4, '0'), 1, 'D' || lpad(n::text, 4, '0'), 1, 115, 'PP' || lpad(n::text, 4, '0'), 0, '', '1',
       '府社字第' || (1150000 + n) || '號', case when n % 2 = 0 then 'B02' else 'A01' end, 'U' || (n % 3), case when n <= 6 then 'P01' else 'P02' end,
       case when n <= 6 then '弱勢家庭補助計畫' else '社區照顧計畫' end, '補助款', '業務費', '受託單位' || n, '受款人' || n, 10000 * n, 0
from generate_series(1, 12) n;

-- 撥付
insert into tsbReceiptBase values
(115, 'A0001', 1, 'D0001', 1, 0, '', 115, 'PY0001', '2', '府社字第1150101號', 'A01', 'U1', 'P01', '弱勢家庭補助計畫', '補助款', '業務費', '撥付單位甲', '受款人甲', 0, 50000),
(115, 'A0002', 1, 'D0002', 1, 0, '', 115, 'PY0002', '3', '府社字第1150102號', 'B02', 'U2', 'P02', '社區照顧計畫', '補助款', '設備費', '撥付單位乙', '受款人乙', 0, 30000);

-- 已繳回
insert into tsbReceipt values
(115, 'A0001', 1, 'D0001', 1, 115, 'PP0001', 0, '', 1, '1', '2026-03-01', 1000, '結餘繳回', 'G1', 'R001', 'seed', now(), 'seed', now()),
(115, 'A0001', 1, 'D0001', 1, 115, 'PP0001', 0, '', 2, '1', '2026-04-01', 500, '溢撥繳回', 'G1', 'R002', 'seed', now(), 'seed', now());
