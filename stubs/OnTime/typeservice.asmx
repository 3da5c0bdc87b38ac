<%@ WebService Language="C#" Class="OnTimeStub.TypeService" %>
