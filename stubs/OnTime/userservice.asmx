<%@ WebService Language="C#" Class="OnTimeStub.UserService" %>
