<%@ Page Language="C#" Inherits="ShopCar" %>
