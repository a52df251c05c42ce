// Dao/SetKeyWordFilterItemDao.cs reads Sp_itemList (the sp_itemList table that the ShopCopy tool
// keeps in its database) with no namespace of its own. The entity of that table is in the build as
// 068's Renrafen.Tool.CreateVideo.DbEntity.Sp_itemList (ShopCopy's copy, 122, is the same class).
global using Sp_itemList = Renrafen.Tool.CreateVideo.DbEntity.Sp_itemList;
