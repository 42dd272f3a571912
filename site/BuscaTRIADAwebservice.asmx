<%@ WebService Language="C#" Class="BuscaTRIADAwebservice" %>
