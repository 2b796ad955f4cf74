-- The admin site's database; start.sh makes App_Data/QuanTri.sqlite from it when it is missing.
create table NhomLoaiSanPham (ID integer primary key, TieuDe text, MoTa text, SoThuTu integer);
create table LoaiSanPham (ID integer primary key, TieuDe text, MoTa text, NLSP_ID integer, SoThuTu integer);
create table SanPham (ID integer primary key, Ten text, GioiThieu text, LSP_ID integer, AnhDaiDien text,
  GiaBan decimal, DonViTienTeID integer, ThongTinChiTiet text,
  SanPhamHot integer not null default 0, SanPhamMoi integer not null default 0);
create table DonViTienTe (ID integer primary key, Ten text);
create table LoaiTinTuc (ID integer primary key, Ten text);
create table TinTuc (ID integer primary key, TieuDe text, GioiThieu text, LoaiTin_ID integer, Anh text, ChiTiet text);
create table HoTroTrucTuyen (ID integer primary key, Ten text, ChucVu text, NickYahoo text, DienThoai text);
create table DoiTac (ID integer primary key, Ten text, Anh text, Website text, SoThuTu integer);
create table LienHe (ID integer primary key, HoTen text, Email text, DienThoai text, NoiDung text, NgayGui datetime);
create table CauHinhHeThong (TenKhoa text primary key, GiaTriKhoa text);
create table TrangDong (ID text primary key, TieuDe text, ChiTiet text);

insert into DonViTienTe values (1, 'VNĐ'), (2, 'USD');
insert into LoaiTinTuc values (1, 'Tin tức');
insert into CauHinhHeThong values ('CuoiTrang', ''), ('baogia', ''), ('QuangCaoTrai', ''), ('QuangCaoPhai', '');
insert into TrangDong values ('GioiThieu', 'Giới thiệu', ''), ('LienHe', 'Liên hệ', '');

-- The table of Mono's SqliteMembershipProvider, with the account admin / matkhau123 (the password
-- hashed with the machineKey of web.config).
create table Users (pId guid primary key, Username text not null, ApplicationName text not null,
  Email text not null, Comment text, Password text not null, PasswordQuestion text, PasswordAnswer text,
  IsApproved bit, LastActivityDate datetime, LastLoginDate datetime, LastPasswordChangedDate datetime,
  CreationDate datetime, IsLockedOut bit, LastLockedOutDate datetime,
  FailedPasswordAttemptCount integer, FailedPasswordAttemptWindowStart datetime,
  FailedPasswordAnswerAttemptCount integer, FailedPasswordAnswerAttemptWindowStart datetime);
insert into Users values (randomblob(16), 'admin', '/', 'admin@localhost', '', 'N2UsJsST2+6o4WbzQFz+qvHRJNM=',
  '', '', 1, '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', '2026-01-01 00:00:00', 0,
  '2026-01-01 00:00:00', 0, '2026-01-01 00:00:00', 0, '2026-01-01 00:00:00');
