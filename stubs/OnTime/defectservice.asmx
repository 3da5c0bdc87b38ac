<%@ WebService Language="C#" Class="OnTimeStub.DefectService" %>
