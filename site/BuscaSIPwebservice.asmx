<%@ WebService Language="C#" Class="BuscaSIPwebservice" %>
